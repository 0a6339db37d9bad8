/*
 * Sessions request calling the "checkVersion" method and expecting a CheckVersionResponse.
 */
using com.VelteRel.CheckVersion.Web;

namespace com.VelteRel.Sessions.Web.CheckVersion
{
    internal class CheckVersionRequest : SessionsRequest
    {
		public CheckVersionRequest() : base(typeof(CheckVersionResponse))
        {
			Method = "checkVersion";
        }
    }
}
