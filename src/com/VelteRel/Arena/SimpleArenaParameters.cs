using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    /// <summary>
    /// Parameters that carry only the identity.
    /// </summary>
    class SimpleArenaParameters : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;
    }
}
