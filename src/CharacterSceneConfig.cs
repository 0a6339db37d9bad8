/*
 * Maps each fighter type to the name of its arena scene through a singleton holding a fixed list
 * of type–scene pairs. The list is built once, on first access to I, and every later GetSceneFor
 * call searches that same list in order.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;


/// <summary>
/// Lazy singleton giving the arena scene for each fighter type.
/// </summary>
public class CharacterSceneConfig
{
    private static CharacterSceneConfig _instance;
    private List<CharacterScenePair> _pairs;

    private CharacterSceneConfig()
    {
        _pairs = new List<CharacterScenePair>();
        _pairs.Add(new CharacterScenePair(CharacterType.TigerBlue, "map5"));
        _pairs.Add(new CharacterScenePair(CharacterType.Pantera, "map4"));
        _pairs.Add(new CharacterScenePair(CharacterType.Panda, "map3"));
        _pairs.Add(new CharacterScenePair(CharacterType.Bull, "map2"));
        _pairs.Add(new CharacterScenePair(CharacterType.Monkey, "map7"));
        _pairs.Add(new CharacterScenePair(CharacterType.Kangaroo, "map6"));
        _pairs.Add(new CharacterScenePair(CharacterType.Wolf, "map1"));
        _pairs.Add(new CharacterScenePair(CharacterType.Dragon, "map8"));
        _pairs.Add(new CharacterScenePair(CharacterType.Bat, "map9"));
        // Dragon and DragonRed share map8.
        _pairs.Add(new CharacterScenePair(CharacterType.DragonRed, "map8"));
        _pairs.Add(new CharacterScenePair(CharacterType.Bear, "map10"));
    }
    
    /// <summary>Return instance of CharacterSceneConfig</summary>
    public static CharacterSceneConfig I
    {
        get 
        {
            if (_instance == null)
            {
                _instance = new CharacterSceneConfig();
            }            
            return _instance;
        }
    }

    /// <summary>
    /// Example: Bull matches its pair and returns "map2".
    /// </summary>
    public string GetSceneFor(CharacterType character)
    {        
        // The first matching pair wins; a type with no pair falls back to map1.
        CharacterScenePair pair = _pairs.Find(c => c.Character == character);
        return (pair != null) ? pair.SceneName : "map1";
    }
}

/// <summary>
/// Both fields are readonly, so a pair cannot change after it is added to the list.
/// </summary>
public class CharacterScenePair
{
    public readonly CharacterType Character;    
    public readonly string SceneName;
    
    public CharacterScenePair(CharacterType character, string sceneName)
    {        
        Character = character;
        SceneName = sceneName;
    }
}
