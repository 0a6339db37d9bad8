/*
 * Shop request with method name "getShopItems", whose reply deserializes as GetShopItemsResponse.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
    internal class GetShopItemsRequest : ShopItemsRequest
    {
        public GetShopItemsRequest() : base(typeof(GetShopItemsResponse))
        {
            Method = "getShopItems";
        }
    }
}
