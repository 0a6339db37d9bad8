// Stand-in for the Unity engine's PlayerPrefs: one JSON file under EngineLoop.PersistentDataPath, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;

        /// <summary>
        /// Unity keeps prefs per platform (the registry on Windows, a plist on macOS), but here one
        /// JSON file holds them all.
        /// </summary>
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        // Each value is kept with its kind: "i:12", "f:0.5", "s:text"; a Get of another kind gives the default.
        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        private static string Get(string key, char kind)
        {
            return Values.TryGetValue(key, out var value) && value.Length > 1 && value[0] == kind ? value.Substring(2) : null;
        }

        private static void Set(string key, char kind, string value)
        {
            Values[key] = kind + ":" + value;
            Write();
        }

        // Written whole beside the file and then moved over it, so that a process killed while writing leaves the last file.
        private static void Write()
        {
            string part = FilePath + "." + System.Environment.ProcessId;
            File.WriteAllText(part, JsonSerializer.Serialize(Values));
            File.Move(part, FilePath, true);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            var value = Get(key, 'i');
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            var value = Get(key, 'f');
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }

        /// <summary>
        /// Unity's PlayerPrefs has no such member: this drops the cached values so the next access
        /// reads the file again.
        /// </summary>
        internal static void Clear()
        {
            _values = null;
        }
    }
}
