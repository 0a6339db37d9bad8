/*
 * Base for the shop requests that fixes the "/api/v1/items" endpoint and passes each subclass's
 * response type through; BuyShopItemRequest adds the method name "buyItem".
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    internal class ShopItemsRequest : RequestBase
    {
        public ShopItemsRequest(Type typeResponse) : base ("/api/v1/items", typeResponse) { }
    }

    internal class BuyShopItemRequest : ShopItemsRequest
    {
        public BuyShopItemRequest() : base (typeof(BuyShopItemResponse))
        {
            Method = "buyItem";
        }
    }
}
