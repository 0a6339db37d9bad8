// Stand-in for the JsonFx serializer (Pathfinding fork): reads and writes JSON through Newtonsoft.Json.
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Pathfinding.Serialization.JsonFx
{
    /// <summary>The name a field or property has on the wire.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonNameAttribute : Attribute
    {
        public JsonNameAttribute()
        {
        }

        public JsonNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>Leaves a field or property out of the JSON.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class JsonIgnoreAttribute : Attribute
    {
    }

    public class JsonDeserializationException : Exception
    {
        public JsonDeserializationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class JsonReaderSettings
    {
        /// <summary>
        /// The stub never reads this setting, because the reader below ignores its settings object.
        /// Newtonsoft's reader accepts unquoted object keys whether it is set or not, unlike
        /// JsonFx, which rejects them unless it is true.
        /// </summary>
        public bool AllowUnquotedObjectKeys { get; set; }
    }

    public class JsonReader
    {
        private readonly string _input;
        private readonly JsonReaderSettings _settings;

        public JsonReader(string input, JsonReaderSettings settings)
        {
            _input = input;
            _settings = settings;
        }

        public object Deserialize(Type type)
        {
            try
            {
                var reader = new JsonTextReader(new System.IO.StringReader(_input));
                object value = JsonFxContract.Serializer.Deserialize(reader, type);
                if (reader.Read() && reader.TokenType != JsonToken.Comment)
                    throw new JsonReaderException("Unexpected text after the JSON value.");
                if (value == null && string.IsNullOrWhiteSpace(_input))
                    throw new JsonReaderException("No JSON value.");
                return value;
            }
            catch (JsonException e)
            {
                throw new JsonDeserializationException(e.Message, e);
            }
        }
    }

    public static class JsonWriter
    {
        public static string Serialize(object value)
        {
            var text = new System.IO.StringWriter();
            JsonFxContract.Serializer.Serialize(text, value);
            return text.ToString();
        }
    }

    /// <summary>Public fields and properties, by their JsonName, without the JsonIgnore ones, set even through a non-public setter; enums by name.</summary>
    internal class JsonFxContract : DefaultContractResolver
    {
        public static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new JsonFxContract(),
            Converters = { new StringEnumConverter() }
        });

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            var name = member.GetCustomAttribute<JsonNameAttribute>();
            if (name != null && !string.IsNullOrEmpty(name.Name))
                property.PropertyName = name.Name;
            property.Ignored = member.IsDefined(typeof(JsonIgnoreAttribute));
            var setter = member as PropertyInfo;
            if (setter != null && setter.GetSetMethod(true) != null)
                property.Writable = true;
            return property;
        }
    }
}
