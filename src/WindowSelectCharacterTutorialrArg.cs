/*
 * Parameter for the guided tutorial step of character selection. It turns tutorial mode on and
 * disables the back, battle and dojo buttons until a selection re-enables battle. The choice
 * starts at None and is stored only in CharactersFactory. ToBattle completes the current tutorial
 * step and then loads TutorialMap in Tutorial mode. The dojo opens with a tutorial-specific
 * argument.
 */
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Ladder;

public class WindowSelectCharacterTutorialrArg : IWindowSelectCharacterArg
{
    private readonly MainScreen _mainScreen;
    private System.Action _onSelected;
    private readonly bool _skipToDojo;


    public WindowSelectCharacterTutorialrArg(MainScreen mainScreen)
    {
        IsTutorialMode = true;
        // Read by ReadParameter to disable the three buttons. Picking a character later re-enables
        // only BattleButton.
        IsDisableButtons = true;

        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);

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
        // The step is marked done before the scene load, so the loaded scene sees it as completed.
        TutorialsManager.I.CurrentlyTutorialStepDone();

        Debug.Log("TutorialsManager.I.CurrentlyTutorial.IsDone = " + TutorialsManager.I.CurrentlyTutorial.IsDone);
        GameController.Mode = GameMode.Tutorial;
        Application.LoadLevel("TutorialMap");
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
        // Ignores the section argument and uses the tutorial dojo argument, which takes only the
        // window.
        WindowsManager.ShowWindow<WindowDojo>(new WindowTutorialDojoArg(WindowSelectCharacter.I));
    }

    public bool IsTutorialMode { get; private set; }
    public bool IsDisableButtons { get; private set; }
}
