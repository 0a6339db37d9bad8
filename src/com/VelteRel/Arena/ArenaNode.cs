using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
    /// <summary>
    /// One open arena of the list, with the values it was created with.
    /// </summary>
    public class ArenaNode
    {
        [JsonName(Name = "arenaId")]
        public int arenaId;
        [JsonName(Name = "weaponGroupId")]
        public int weaponGroupId;
        [JsonName(Name = "betId")]
        public int betId;
        [JsonName(Name = "arenaHp")]
        public int arenaHp;
    }
}
