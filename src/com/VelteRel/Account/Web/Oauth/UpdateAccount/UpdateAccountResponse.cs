/*
 * Account update reply whose "result" maps to an empty class, so only envelope fields such as Ok
 * carry data.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.Oauth.UpdateAccount { 

    internal class UpdateAccountResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public UpdateAccountResults Result;
    }

    internal class UpdateAccountResults : IDataSource
    {

    }
}
