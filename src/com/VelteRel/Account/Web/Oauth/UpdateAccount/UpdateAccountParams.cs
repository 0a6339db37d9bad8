/*
 * Parameters for an account update: the identity and the nickname to set, serialized as "identity"
 * and "nickname".
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.Oauth.UpdateAccount
{

    internal class UpdateAccountParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;

        [JsonName(Name = "nickname")]
        public string Nickname;
    }
}
