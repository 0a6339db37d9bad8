/*
 * Maps a character type to the big icon texture name used by the head icon widget and returns it
 * through IconSpiteName, which chooses between a stored active and inactive name by a flag. Both
 * names are fixed at construction, and Active and Deactive only flip the flag.
 * CharacterHeadIconWidget polls IconSpiteName every frame and loads a new texture only when the
 * returned name differs from the last one it saw.
 */
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent character icon widget argument class.
/// </summary>
public class CharacterHeadIconWidgetArg : ICharacterHeadIconWidgetArg
{
    /// <summary>
    /// Both names are always assigned together by SetNameSprite; neither is ever left null after
    /// construction, because the default case also sets them.
    /// </summary>
    private string _iconSpriteNameActive;
    private string _iconSpriteNameDeactive;

    /// <summary>
    /// Starts true, so a new argument reports the active name until Deactive is called.
    /// </summary>
    private bool _isActive = true;

    /// <summary>
    /// Without a character type the argument shows the tiger icon.
    /// </summary>
    public CharacterHeadIconWidgetArg()
    {
        this.SetNameSprite(CharacterType.TigerBlue);
    }

    public CharacterHeadIconWidgetArg(CharacterType characterType)
    {
        this.SetNameSprite(characterType);
    }

    /// <summary>
    /// Active and inactive names are identical for every type, so activation does not change the
    /// big icon.
    /// </summary>
    protected void SetNameSprite(CharacterType characterType)
    {
        // Example: Bat sets both fields to "vampire big icon", not a name built from the enum
        // value.
        switch (characterType)
        {
            case CharacterType.Bull:
                _iconSpriteNameActive = "bull big icon";
                _iconSpriteNameDeactive = "bull big icon";
                break;
            case CharacterType.Panda:
                _iconSpriteNameActive = "panda big icon";
                _iconSpriteNameDeactive = "panda big icon";
                break;
            case CharacterType.Pantera:
                _iconSpriteNameActive = "pantera big icon";
                _iconSpriteNameDeactive = "pantera big icon";
                break;
            case CharacterType.TigerBlue:
                _iconSpriteNameActive = "tiger big icon";
                _iconSpriteNameDeactive = "tiger big icon";
                break;
            // MeCharacter falls back to the tiger icon here; the derived Me arguments resolve the
            // real selected type.
            case CharacterType.MeCharacter:
                _iconSpriteNameActive = "tiger big icon";
                _iconSpriteNameDeactive = "tiger big icon";
                break;
            case CharacterType.Monkey:
                _iconSpriteNameActive = "monkey big icon";
                _iconSpriteNameDeactive = "monkey big icon";
                break;
            case CharacterType.Kangaroo:
                _iconSpriteNameActive = "kangaroo big icon";
                _iconSpriteNameDeactive = "kangaroo big icon";
                break;
            case CharacterType.Wolf:
                _iconSpriteNameActive = "wolf big icon";
                _iconSpriteNameDeactive = "wolf big icon";
                break;
            case CharacterType.Bat:
                _iconSpriteNameActive = "vampire big icon";
                _iconSpriteNameDeactive = "vampire big icon";
                break;
            case CharacterType.Dragon:
                _iconSpriteNameActive = "dragon big icon";
                _iconSpriteNameDeactive = "dragon big icon";
                break;
            case CharacterType.DragonRed:
                _iconSpriteNameActive = "dragon red big icon";
                _iconSpriteNameDeactive = "dragon red big icon";
                break;
            case CharacterType.Bear:
                _iconSpriteNameActive = "bear big icon";
                _iconSpriteNameDeactive = "bear big icon";
                break;
            // Unknown types map to "0" for both states.
            default:
                _iconSpriteNameActive = "0";
                _iconSpriteNameDeactive = "0";
                break;
        }
    }

    /// <summary>
    /// Virtual, so a derived argument can override which name is returned; the head widget compares
    /// this value against its last one each frame.
    /// </summary>
    public virtual string IconSpiteName
    {
        get
        {
            return _isActive ? _iconSpriteNameActive : _iconSpriteNameDeactive;
        }
    }

    /// <summary>
    /// Only flips the flag; because both stored names match, the widget sees the same name and does
    /// not reload or mirror the texture.
    /// </summary>
    public void Active()
    {
        _isActive = true;
    }

    public void Deactive()
    {
        _isActive = false;
    }
}
