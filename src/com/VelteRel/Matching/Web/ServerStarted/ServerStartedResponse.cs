/*
 * Reply to serverStarted; it adds nothing to ResponseBase.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Matching.Web.ServerStarted {

    internal class ServerStartedResponse : ResponseBase {
    }
}
