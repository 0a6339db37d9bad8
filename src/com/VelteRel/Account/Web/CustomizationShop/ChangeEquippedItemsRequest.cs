/*
 * Shop request on the items endpoint with method name "changeItem", answered by
 * ChangeEquippedItemsResponse.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
    internal class ChangeEquippedItemsRequest : ShopItemsRequest
    {
        public ChangeEquippedItemsRequest() : base(typeof(ChangeEquippedItemsResponse))
        {
            Method = "changeItem";
        }
    }
}
