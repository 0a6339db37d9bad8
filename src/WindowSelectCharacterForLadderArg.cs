/*
 * Parameter for picking a fighter before a ladder fight. Constructing it sets the mode to Ladder,
 * hides the main screen and seeds the choice from CharactersFactory. Each selection is also stored
 * as LadderProgressManager's current character. Battle reloads the Ladder scene. Back goes to the
 * PvP world map when online, and to the main screen when offline.
 */
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Ladder;

public class WindowSelectCharacterForLadderArg : IWindowSelectCharacterArg
{
    private readonly MainScreen _mainScreen;
    private System.Action _onSelected;
    private readonly bool _skipToDojo;


    public WindowSelectCharacterForLadderArg(MainScreen mainScreen)
    {
        GameController.Mode = GameMode.Ladder;
        IsTutorialMode = false;

        IsDisableButtons = false;

        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);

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
    public int SectionAutoShop {
        // Always 0, so ReadParameter never auto-opens the dojo for this parameter.
        get { return 0; }
    }

    public void ToBattle()
    {
        GameController.Mode = GameMode.Ladder;
        Application.LoadLevel("Ladder");
    }

    public void GotoBack()
    {
        // Online, back switches the mode to PvP and loads the world map or its tutorial version,
        // depending on tutorial "2". Offline, it restores the main screen instead.
        if (!Game.IsOfflineMode)
        {
            GameController.Mode = GameMode.PvP;

            if (TutorialsManager.I.GeTutorialById("2").IsDone)
                Application.LoadLevel("WorldMap");
            else
                Application.LoadLevel("TutorialWorldMap");
        }
        else if (_mainScreen)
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
        // Ignores the section argument and always passes 0.
        WindowsManager.ShowWindow<WindowDojo>(new WindowDojoArg(WindowSelectCharacter.I, 0));
    }

    public bool IsTutorialMode { get; private set; }
    public bool IsDisableButtons { get; private set; }
}
