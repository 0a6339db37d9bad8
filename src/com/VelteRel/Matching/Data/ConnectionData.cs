/*
 * Describes where to join a matched battle. Host, Port and Map map to lower-case JSON keys, while
 * BattleId has no JsonName attribute.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Data
{
    public class ConnectionData : IData
    {
        public string BattleId;

        [JsonName(Name = "host")]
        public string Host;

        [JsonName(Name = "port")]
        public int Port;

        [JsonName(Name = "map")]
        public string Map;
    } // !class

} // !namespace
