/*
 * Parameters for a shop purchase: identity, item id and purchase type, each starting as an empty
 * string and serialized under the shown keys ("itemId" for ShopItemId).
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    internal class BuyShopItemRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity = "";
        [JsonName(Name = "itemId")]
        public string ShopItemId = "";
        [JsonName(Name = "purchaseType")]
        public string PurchaseType = "";
    }
}
