/*
 * Reply to an equipped-items change: the "result" object deserializes into
 * ChangeEquippedItemsResults, whose "items" array lands in EquippedItems as strings.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    internal class ChangeEquippedItemsResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ChangeEquippedItemsResults Result;
    }

    internal class ChangeEquippedItemsResults : IDataSource
    {
        [JsonName(Name = "items")]
        public string[] EquippedItems;
    }
}
