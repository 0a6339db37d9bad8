/*
 * Turns an object into text and text back into an object of a requested type.
 */
using System;

namespace com.VelteRel.Serializer
{
    public interface ISerializer
    {
        string Serialize(object data);

        object Deserialize(string data, Type type);
    }
}
