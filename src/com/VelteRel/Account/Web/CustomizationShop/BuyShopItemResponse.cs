/*
 * Purchase reply: the envelope's "result" object is read into BuyShopItemResults, which holds the
 * returned "itemId" as ShopItemId.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    internal class BuyShopItemResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public BuyShopItemResults Result;
    }

    internal class BuyShopItemResults : IDataSource
    {
        [JsonName(Name = "itemId")]
        public string ShopItemId;
    }
}
