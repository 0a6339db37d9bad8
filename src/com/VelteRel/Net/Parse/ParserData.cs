/*
 * Envelope sent over the wire: the payload's type name under type and its JSON text under data.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Net.Parse {
    
    internal class ParserData {
        [JsonName(Name = "type")]
        public string Type;
        [JsonName(Name = "data")]
        public string Data;
        
        public ParserData() {
        }
        public ParserData(string type, string data) {
            Type = type;
            Data = data;
        }
    }
}
