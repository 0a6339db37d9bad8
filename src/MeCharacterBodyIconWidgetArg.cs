/*
 * Follows the selected character. Reading the sprite name passes CharactersFactory.SelectedType to
 * SetNameSprite whenever it differs from the type last seen, then returns the base name.
 */
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent character icon widget argument class.
/// </summary>
public class MeCharacterBodyIconWidgetArg : CharacterHeadIconWidgetArg
{
    /// <summary>
    /// Starts as the enum default, so a selection equal to that default is not passed on the first
    /// read.
    /// </summary>
    private CharacterType _prevCharacterType;

    public override string IconSpiteName
    {
        get
        {
            if (_prevCharacterType != CharactersFactory.SelectedType)
            {
                SetNameSprite(CharactersFactory.SelectedType);
                _prevCharacterType = CharactersFactory.SelectedType;
            }

            return base.IconSpiteName;
        }
    }
}
