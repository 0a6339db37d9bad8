/*
 * Equip response whose JSON result object is read into EquipResults.
 */
using com.VelteRel.Web;

using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Items.Web.Equip
{
    class EquipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public EquipResults Result;
    }
}
