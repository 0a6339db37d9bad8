/*
 * Describes the shop purchase call. BuyItemRequest targets the buy-item endpoint and names
 * BuyItemResponse as the reply type to deserialize. BuyItemRequestParams adds an item id and a
 * currency to the identity fields. The reply's result holds item ids and a silver, gold and scroll
 * balance.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Items.Web.Buy
{
    class BuyItemRequest : RequestBase
    {
        public BuyItemRequest() : base(@"/api/v1/shop/buy_item", typeof(BuyItemResponse))
        {
            this.Method = "buy_item";
        }
    }

    class BuyItemRequestParams : IdentityParamsBase
    {
        [JsonName(Name = "itemId")]
        public string ItemId;

        [JsonName(Name = "currency")]
        public string Currency;
    }

    class BuyItemResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public BuyItemResults Result;
    }

    class BuyItemResults : IDataSource
    {
        [JsonName(Name = "items")]
        public int[] Items;

        [JsonName(Name = "money")]
        public DSBalanceResult Money;
    }

    class DSBalanceResult
    {
        [JsonName(Name = "silver")]
        public int Silver;

        [JsonName(Name = "gold")]
        public int Gold;

        [JsonName(Name = "scroll")]
        public int Scroll;
    }
}
