/*
 * Parameter for picking a fighter before asynchronous PvP. Constructing it sets the game mode to
 * PvP and hides the main screen. It then selects the fighter already stored in CharactersFactory.
 * Each selection is written to CharactersFactory and to LadderProgressManager's current character.
 * Battle loads the world map scene or its tutorial version, depending on whether tutorial "2" is
 * done. Back returns to the Ladder scene.
 */
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Ladder;

public class WindowSelectCharacterForAsynPvpArg : IWindowSelectCharacterArg
{
    private readonly MainScreen _mainScreen;
    private System.Action _onSelected;
    private readonly bool _skipToDojo;
    private int _sectionAutoShop;


    public WindowSelectCharacterForAsynPvpArg(MainScreen mainScreen, int sectionAutoShop)
    {
        GameController.Mode = GameMode.PvP;
        _sectionAutoShop = sectionAutoShop;
        IsTutorialMode = false;

        IsDisableButtons = false;

        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);

        // Seeds the choice from the shared selection. No listener is attached yet, so the event
        // raised here reaches no one.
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
        get { return _sectionAutoShop; }
    }

   

    public void ToBattle()
    {
        // Sets PvP again before loading, since the mode is global and may have changed since
        // construction.
        GameController.Mode = GameMode.PvP;

        if (TutorialsManager.I.GeTutorialById("2").IsDone)
            Application.LoadLevel("WorldMap");
        else
            Application.LoadLevel("TutorialWorldMap");
    }

    public void GotoBack()
    {
        // Back switches the global mode to Ladder before loading that scene.
        GameController.Mode = GameMode.Ladder;
        Application.LoadLevel("Ladder");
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
        WindowsManager.ShowWindow<WindowDojo>(new WindowDojoArg(WindowSelectCharacter.I, sectionAutoShop));
    }

    public bool IsTutorialMode { get; private set; }
    public bool IsDisableButtons { get; private set; }
}
