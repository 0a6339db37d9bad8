/*
 * Request for the "getAccount" method, whose reply is deserialized into GetAccountResponse.
 */
using com.VelteRel.Web;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.GetAccount
{
    internal class GetAccountRequest : AccountRequest
    {
        public GetAccountRequest() : base(typeof(GetAccountResponse))
        {
            Method = "getAccount";
        }
    }
}
