/*
 * Derives two head sprite names from a character type and returns one of them according to an
 * active flag. The active name is "available" followed by the enum name; the inactive name is the
 * bare enum name. The flag starts true and changes through Active and Deactive.
 */
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent character icon widget argument class.
/// </summary>
public class CharacterHeadIconSmallWidgetArg : ICharacterHeadIconWidgetArg
{
    private string _iconSpriteNameActive;
    private string _iconSpriteNameDeactive;

    private bool _isActive = true;

    public CharacterHeadIconSmallWidgetArg()
    {
        SetNameSprite(CharacterType.TigerBlue);
    }

    public CharacterHeadIconSmallWidgetArg(CharacterType characterType)
    {
        SetNameSprite(characterType);
    }

    protected void SetNameSprite(CharacterType characterType)
    {
        // DragonRed shares the Dragon sprites, giving "availableDragon" and "Dragon".
        characterType = characterType == CharacterType.DragonRed ? CharacterType.Dragon : characterType;
        this._iconSpriteNameActive = "available" + characterType.ToString();
        this._iconSpriteNameDeactive = characterType.ToString();
    }

    public virtual string IconSpiteName
    {
        get
        {
            return _isActive ? _iconSpriteNameActive : _iconSpriteNameDeactive;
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
}
