/*
 * Makes the head icon follow CharactersFactory.SelectedType. Before returning the base sprite
 * name, it calls SetNameSprite with the selected type, but only when that type differs from the
 * last one recorded here.
 */
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent character icon widget argument class.
/// </summary>
public class MeCharacterHeadIconWidgetArg : CharacterHeadIconWidgetArg
{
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
