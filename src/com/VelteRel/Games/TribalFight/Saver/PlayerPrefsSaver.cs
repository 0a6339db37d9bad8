/*
 * Passes every ISaver write and ILoader read straight to the PlayerPrefs call of the same name
 * with the same key, with no caching and no key prefix. This class never calls PlayerPrefs.Save.
 */
using UnityEngine;

namespace com.VelteRel.Games.TribalFight.Saver
{
    /// <summary>
    /// Keeps the saved values in the engine's PlayerPrefs, under the keys the callers name.
    /// </summary>
    public class PlayerPrefsSaver : ISaver, ILoader
    {
        public void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        /// <summary>
        /// Use this to tell a stored 0 or empty string from a missing key, since the one-argument
        /// getters return those values for missing keys.
        /// </summary>
        public bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        /// <summary>
        /// A missing key gives 0.
        /// </summary>
        public float GetFloat(string key)
        {
            return PlayerPrefs.GetFloat(key);
        }

        public float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        /// <summary>
        /// A missing key gives 0.
        /// </summary>
        public int GetInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public string GetString(string key)
        {
            // A missing key gives an empty string.
            return PlayerPrefs.GetString(key);
        }

        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }
    }
}
