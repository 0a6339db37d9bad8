/*
 * Wraps JsonFx to serialize objects to JSON text and to read text back into a given type.
 */
using System;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Serializer
{
    public class JsonFxSerializer: ISerializer
    {
        public string Serialize(object data)
        {
            return JsonWriter.Serialize (data);
        }

        public object Deserialize(string data, Type type)
        {
            // Accepts object keys written without quotes; a new reader is created on every call.
            var settings = new JsonReaderSettings{
                AllowUnquotedObjectKeys = true,
            };
            JsonReader reader = new JsonReader(data, settings);
            return reader.Deserialize(type);
        }

    }
}
