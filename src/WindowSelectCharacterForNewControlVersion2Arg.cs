/*
 * Parameter for character selection that leads into the NewControlTest scene. Constructing it
 * hides the main screen and seeds the choice from CharactersFactory. Each later selection also
 * updates LadderProgressManager. Unlike the ladder parameter, the constructor leaves
 * GameController.Mode alone; ToBattle sets Ladder only just before loading. Back and home both
 * restore the main screen.
 */
using System;
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Ladder;

public class WindowSelectCharacterForNewControlVersion2Arg : IWindowSelectCharacterArg
{
    private readonly MainScreen _mainScreen;
    private System.Action _onSelected;
    private readonly bool _skipToDojo;


    public WindowSelectCharacterForNewControlVersion2Arg(MainScreen mainScreen)
    {
        IsTutorialMode = false;
        IsDisableButtons = false;

        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);

        // The event raised by this call reaches no one, because the window subscribes only after
        // construction.
        Select(CharactersFactory.SelectedType);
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
            LadderProgressManager.I.SetCurrentlyCharacter(CharacterType);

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
        // The mode is set to Ladder even though the scene loaded is NewControlTest.
        GameController.Mode = GameMode.Ladder;
        Application.LoadLevel("NewControlTest");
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
        // Always opens the dojo at section 0, whatever argument is passed.
        WindowsManager.ShowWindow<WindowDojo>(new WindowDojoArg(WindowSelectCharacter.I, 0));
    }

    public bool IsTutorialMode { get; private set; }
    public bool IsDisableButtons { get; private set; }
}
