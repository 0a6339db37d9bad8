/*
 * Parameters for listing shop items, holding only an identity that starts as an empty string.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    internal class GetShopItemsRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity = "";
    }
}
