/*
 * Body of the arena exit call: the arena's id and the caller's identity.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class ExitArenaRequestParams : RequestParamsBase
    {
        [JsonName(Name = "arenaId")]
        public int arenaId;
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
