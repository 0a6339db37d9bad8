/*
 * Body of the arena ready call: the arena id, the ready flag, the chosen weapon id and the
 * identity.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class ReadyArenaRequestParams : RequestParamsBase
    {
        [JsonName(Name = "arenaId")]
        public int arenaId;
        [JsonName(Name = "ready")]
        public bool ready;
        [JsonName(Name = "weaponId")]
        public int weaponId;
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
