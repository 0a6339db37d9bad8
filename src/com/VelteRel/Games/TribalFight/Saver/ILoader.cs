/*
 * Key-value reader for saved floats, ints and strings; HasKey checks whether a key exists, and the
 * overloads take a default for keys that may be missing.
 */
namespace com.VelteRel.Games.TribalFight.Saver
{
  public interface ILoader
  {
    bool HasKey(string key);

    float GetFloat(string key);

    float GetFloat(string key, float defaultValue);

    int GetInt(string key);

    int GetInt(string key, int defaultValue);

    string GetString(string key);

    string GetString(string key, string defaultValue);
  }
}
