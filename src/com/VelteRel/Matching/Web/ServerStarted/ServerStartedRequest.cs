/*
 * Request for the serverStarted method, built on ServerMatchingRequest and answered by
 * ServerStartedResponse.
 */
namespace com.VelteRel.Matching.Web.ServerStarted {
    internal class ServerStartedRequest : ServerMatchingRequest {
        #region Constructors

        public ServerStartedRequest() : base(typeof(ServerStartedResponse)) {
            Method = "serverStarted";
        }

        #endregion
    }
}
