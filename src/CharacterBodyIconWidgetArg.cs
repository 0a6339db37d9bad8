/*
 * Maps a character type to the name of its full-body icon texture and carries an active flag. The
 * icon widget reads that flag to pick its shader. The name is fixed at construction. The flag
 * starts true unless the constructor is told otherwise, and afterwards follows Active and
 * Deactive.
 */
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent CharacterBodyIconWidget widget argument class.
/// </summary>
public class CharacterBodyIconWidgetArg : ICharacterBodyIconWidgetArg
{
    private string _iconTextureName;

    private bool _isActive = true;

    /// <summary>
    /// With no arguments the icon is the blue tiger's and the flag stays true.
    /// </summary>
    public CharacterBodyIconWidgetArg()
    {
        SetNameSprite(CharacterType.TigerBlue);
    }

    public CharacterBodyIconWidgetArg(CharacterType characterType, bool isActive = true)
    {
        SetNameSprite(characterType);
        _isActive = isActive;
    }
    
    /// <summary>
    /// Each listed type gets its own texture name. Bat uses the vampire icon and DragonRed has a
    /// separate red dragon name. Any type not listed falls back to the name "0".
    /// </summary>
    protected void SetNameSprite(CharacterType characterType)
    {
        switch (characterType)
        {
            case CharacterType.Bull:
                _iconTextureName = "bull big icon";
                break;
            case CharacterType.Panda:
                _iconTextureName = "panda big icon";
                break;
            case CharacterType.Pantera:
                _iconTextureName = "pantera big icon";
                break;
            case CharacterType.TigerBlue:
                _iconTextureName = "tiger big icon";
                break;
            case CharacterType.Monkey:
                _iconTextureName = "monkey big icon";
                break;
            case CharacterType.Kangaroo:
                _iconTextureName = "kangaroo big icon";
                break;
            case CharacterType.Wolf:
                _iconTextureName = "wolf big icon";
                break;
            case CharacterType.Bat:
                _iconTextureName = "vampire big icon";
                break;
            case CharacterType.Dragon:
                _iconTextureName = "dragon big icon";
                break;
            case CharacterType.DragonRed:
                _iconTextureName = "dragon red big icon";
                break;
            case CharacterType.Bear:
                _iconTextureName = "bear big icon";
                break;
            default:
                _iconTextureName = "0";
                break;
        }
    }

    public string IconTextureName
    {
        get
        {
            return _iconTextureName;
        }
    }

    public void Active()
    {
        _isActive = true;
    }

    public void Deactive()
    {
        _isActive = false;
    }

    /// <summary>
    /// The widget reads this only when it reads its argument, so a later toggle shows no change
    /// until the next read.
    /// </summary>
    public bool IsActive
    {
        get
        {
            return _isActive;
        }
    }
}
