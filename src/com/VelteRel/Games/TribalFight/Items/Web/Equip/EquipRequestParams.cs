/*
 * Equip parameters: the base identity fields plus item id strings serialized under the items key.
 */
using com.VelteRel.Web;

using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Items.Web.Equip
{
    class EquipRequestParams : IdentityParamsBase
    {
        [JsonName(Name = "items")]
        public string[] Items;
    }

}
