/*
 * Request type for equipping items, addressed to the items wear API path with method wear and
 * answered as an EquipResponse.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Items.Web.Equip
{
    class EquipRequest : com.VelteRel.Web.RequestBase
    {
        public EquipRequest() : base("/api/v1/items/wear", typeof(EquipResponse))
        {
            Method = "wear";
        }
    }
}
