/*
 * Equip result holding the item ids from the activeItems key, handed to the DAO's Read as a data
 * source.
 */
using com.VelteRel.Debug;

using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Items.Web.Equip
{
    class EquipResults : IDataSource
    {
        [JsonName(Name = "activeItems")]
        public int[] Items;
    }

}
