/*
 * Shop catalog reply: the "result" object deserializes into GetShopItemsResult, whose array holds
 * ShopItem entries. Each ShopItem carries an item id and four integer prices: silver for one day
 * and for seven days, and gold for seven days and for forever.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{
    public class ShopItem
    {
        [JsonName(Name = "itemId")]
        public string ItemId = "";
        [JsonName(Name = "oneDaySilverPrice")]
        public int OneDaySilverPrice;
        [JsonName(Name = "sevenDaysSilverPrice")]
        public int SevenDaysSilverPrice;
        [JsonName(Name = "sevenDaysGoldPrice")]
        public int SevenDaysGoldPrice;
        [JsonName(Name = "foreverGoldPrice")]
        public int ForeverGoldPrice;
    }

    internal class GetShopItemsResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetShopItemsResult Result;
    }

    internal class GetShopItemsResult : IDataSource
    {
        [JsonName(Name = "items ")]
        public ShopItem[] ShopItems;
    }
}
