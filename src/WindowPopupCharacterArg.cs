/*
 * Argument for the character popup: the character to show, the container the popup positions
 * itself against, and an optional callback that Hide runs when the popup closes.
 */
using com.VelteRel;
using System;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowPopupCharacterArg : IWindowPopupCharacterArg 
{
    private Action _hideAction;
    /// <summary>
    /// Its world position is read on every Show, so the container must stay alive while the popup
    /// can open.
    /// </summary>
    private GameObject _container;
    private CharacterType _characterType;

	public WindowPopupCharacterArg(CharacterType characterType, GameObject container, Action hideAction)
	{
		_characterType = characterType;
		_container = container;
		_hideAction = hideAction;
	}

    #region IWindowPopupCharacterArg implementation

    public GameObject Container
    {
        get
        {
            return _container;
        }
    }

    public CharacterType CharacterType
    {
        get
        {
            return _characterType;
        }
    }

    public void Hide()
    {
        if (_hideAction != null)
            _hideAction();

    }
    #endregion
}
