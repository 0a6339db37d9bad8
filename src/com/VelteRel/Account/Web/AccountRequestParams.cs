/*
 * Request parameters holding only an identity string, sent under the JSON key "identity".
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web
{

    internal class AccountRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
