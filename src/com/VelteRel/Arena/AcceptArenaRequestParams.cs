/*
 * Body of the arena accept call: which arena, by id, and the caller's identity.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class AcceptArenaRequestParams : RequestParamsBase
    {
        [JsonName(Name = "arenaId")]
        public int arenaId;
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
