/*
 * Parameters for closing an arena: the arena id and identity, serialized under their JSON names.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class CloseArenaRequestParams : RequestParamsBase
    {
        [JsonName(Name = "arenaId")]
        public int arenaId;
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
