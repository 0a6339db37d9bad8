/*
 * Write side of the key-value store: sets floats, ints and strings by key.
 */
namespace com.VelteRel.Games.TribalFight.Saver
{
  public interface ISaver
  {
    void SetFloat(string key, float value);

    void SetInt(string key, int value);

    void SetString(string key, string value);
  }
}
