/*
 * Parameters for changing equipped items: the item id array goes under "items", and identity
 * starts as an empty string.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    internal class ChangeEquippedItemsRequestParams : RequestParamsBase
    {
        [JsonName(Name = "items")]
        public string[] EquippedItems;
        [JsonName(Name = "identity")]
        public string Identity = "";
    }
}
