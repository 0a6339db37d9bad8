/*
 * Request to the "/api/v1/internal" endpoint with method "registerApplicationId", answered by
 * RegistrationIdReceivedResponse, which declares no fields of its own.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.RegistrationIdReceived
{
    internal class RegistrationIdReceivedRequest : RequestBase
    {
        public RegistrationIdReceivedRequest() : base("/api/v1/internal", typeof(RegistrationIdReceivedResponse))
        {
            Method = "registerApplicationId";
        }
    }
}
