using com.VelteRel.Games.TribalFight;
using UnityEngine;

/// <summary>
/// Opens the character popup next to this object when it is clicked.
/// </summary>
public class ShowCharacterPopUpWindow : MonoBehaviour
{
    private CharacterType _characterType;

    public void SetCharacterType(CharacterType characterType)
    {
        _characterType = characterType;
    }

    void OnClick()
    {
        WindowsManager.ShowWindow<WindowPopupCharacter>(new WindowPopupCharacterArg(_characterType, gameObject, null));
    }
}
