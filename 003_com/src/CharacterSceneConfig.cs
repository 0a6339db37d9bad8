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
        _pairs.Add(new CharacterScenePair(CharacterType.TIGER, "map5"));
        _pairs.Add(new CharacterScenePair(CharacterType.PANTHER, "map4"));
        _pairs.Add(new CharacterScenePair(CharacterType.RHINO, "map3"));
        _pairs.Add(new CharacterScenePair(CharacterType.BULL, "map2"));
        _pairs.Add(new CharacterScenePair(CharacterType.MONKEY, "map7"));
        _pairs.Add(new CharacterScenePair(CharacterType.KANGOO, "map6"));
        _pairs.Add(new CharacterScenePair(CharacterType.WOLF, "map1"));
        _pairs.Add(new CharacterScenePair(CharacterType.DRAGON, "map8"));
        _pairs.Add(new CharacterScenePair(CharacterType.VAMPIRE, "map9"));
        // DRAGON and TYMEDO share map8.
        _pairs.Add(new CharacterScenePair(CharacterType.TYMEDO, "map8"));
        _pairs.Add(new CharacterScenePair(CharacterType.BEAR, "map10"));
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

    public string GetSceneFor(CharacterType character)
    {        
        // The first matching pair wins; a type with no pair falls back to map1.
        CharacterScenePair pair = _pairs.Find(c => c.Character == character);
        return (pair != null) ? pair.SceneName : "map1";
    }
}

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
