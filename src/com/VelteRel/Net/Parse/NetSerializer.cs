using System;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Serializer;

namespace com.VelteRel.Net.Parse
{
    /// <summary>
    /// ISerializer for the battle connection: the messages and their envelope as JSON through JsonFx.
    /// </summary>
    public class NetSerializer : ISerializer
    {
        public string Serialize(object data)
        {
            return JsonWriter.Serialize(data);
        }

        public object Deserialize(string data, Type type)
        {
            return new JsonReader(data, new JsonReaderSettings()).Deserialize(type);
        }
    }
}
