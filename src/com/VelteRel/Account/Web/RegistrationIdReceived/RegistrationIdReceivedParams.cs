/*
 * Parameters for registering an application id: the identity and the application id, under
 * "identity" and "applicationId".
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.RegistrationIdReceived
{

    internal class RegistrationIdReceivedParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;

        [JsonName(Name = "applicationId")]
        public string ApplicationId;
    }
}
