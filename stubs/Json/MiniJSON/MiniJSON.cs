// Stand-in for MiniJSON (and the Facebook SDK's copy of it): objects as Dictionary<string, object>, arrays as List<object>.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            try
            {
                // Null input throws here, unlike MiniJSON, which returns null; date-like strings
                // come back as DateTime.
                return ToPlain(JToken.Parse(json));
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return null;
            }
        }

        private static object ToPlain(JToken token)
        {
            switch (token)
            {
                case JObject o:
                    return o.Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
                case JArray a:
                    return a.Select(ToPlain).ToList();
                case JValue v:
                    return v.Value;
            }
            return null;
        }
    }
}

namespace MiniJSON
{
    internal static class Namespace
    {
    }
}
