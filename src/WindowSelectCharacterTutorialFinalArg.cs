/*
 * Parameter for the final tutorial step of character selection. It turns tutorial mode on but
 * leaves the buttons enabled. Constructing it hides the main screen and resets the choice to None,
 * so no widget is highlighted until the player picks one. Selections go only to CharactersFactory.
 * Battle loads the Ladder scene in Ladder mode.
 */
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Ladder;

public class WindowSelectCharacterTutorialFinalArg : IWindowSelectCharacterArg
{
    private readonly MainScreen _mainScreen;
    private System.Action _onSelected;
    private readonly bool _skipToDojo;


    public WindowSelectCharacterTutorialFinalArg(MainScreen mainScreen)
    {
        IsTutorialMode = true;
        IsDisableButtons = false;

        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);

        // When this changes the value, it also writes None into CharactersFactory.SelectedType and
        // clears the shared choice.
        Select(CharacterType.None);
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
    public int SectionAutoShop {
        get { return 0; }
    }

    public void ToBattle()
    {
        // The mode must be set before LoadLevel, since the Ladder scene starts under whatever mode
        // is current.
        GameController.Mode = GameMode.Ladder;
        Application.LoadLevel("Ladder");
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
        // Uses the ordinary dojo argument at section 0, unlike the earlier tutorial parameter,
        // which uses WindowTutorialDojoArg.
        WindowsManager.ShowWindow<WindowDojo>(new WindowDojoArg(WindowSelectCharacter.I, 0));
    }

    public bool IsTutorialMode { get; private set; }
    public bool IsDisableButtons { get; private set; }
}
