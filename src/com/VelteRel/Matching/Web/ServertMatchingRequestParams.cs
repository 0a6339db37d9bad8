/*
 * Parameters for server-side matching calls: a battle id and its ConnectionData, serialized under
 * battleId and connData.
 */
using com.VelteRel.Matching.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web {

    public class ServertMatchingRequestParams : RequestParamsBase {
        [JsonName(Name = "battleId")]
        public string BattleId;
        [JsonName(Name = "connData")]
        public ConnectionData ConnectionData;
     }
}
