/*
 * Parameter for local PvP character selection. Constructing it hides the main screen but makes no
 * initial selection, so CharacterType starts at its default. Select writes only
 * CharactersFactory.SelectedType and does not touch ladder progress. ToBattle closes all windows,
 * sets LocalPvP mode and opens the matching window with a local argument.
 */
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowSelectCharacterPvPLocalArg : IWindowSelectCharacterArg
{
    private readonly MainScreen _mainScreen;
    private System.Action _onSelected;

    public WindowSelectCharacterPvPLocalArg(MainScreen mainScreen, WindowBoost windowBoost)
    {
        IsTutorialMode = false;

        IsDisableButtons = false;

        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);
    }

    public event System.Action OnSelected
    {
        add { _onSelected += value; }
        remove { _onSelected -= value; }
    }

    public void Select(CharacterType characterType)
    {
        if (CharacterType != characterType)
        {
            CharacterType = characterType;
            CharactersFactory.SelectedType = CharacterType;

            if (_onSelected != null)
                _onSelected();
        }
    }

    public CharacterType CharacterType { get; private set; }

    public int SectionAutoShop
    {
        get { return 0; }
    }

    public void ToBattle()
    {
        // Windows are hidden before the mode changes and matching opens, so the matching window is
        // the only one shown.
        WindowsManager.HideAllWindows();

        GameController.Mode = GameMode.LocalPvP;
        // The local matching argument receives the main screen, so that flow can return to it.
        WindowsManager.ShowWindow<WindowMatching>(new WindowLocalMatchingArg(_mainScreen));
    }

    public void GotoBack()
    {
        if (_mainScreen)
        {
            _mainScreen.gameObject.SetActive(true);
            _mainScreen.ShowMenu(true);
        }
    }

    public void GotoHome()
    {
        if (_mainScreen)
        {
            _mainScreen.gameObject.SetActive(true);
            _mainScreen.ShowMenu(true);
        }
    }

    public void OpenDojo(int sectionAutoShop = 0)
    {
        WindowsManager.ShowWindow<WindowDojo>(new WindowDojoArg(WindowSelectCharacter.I, 0));
    }

    public bool IsTutorialMode { get; private set; }
    public bool IsDisableButtons { get; private set; }
    /// <summary>
    /// Constant false. Nothing in the window code shown reads it.
    /// </summary>
    public bool skipToDojo { get { return false; } }
}
