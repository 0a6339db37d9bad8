/*
 * Parameter for training on a given map. The map id is the name of the scene that ToBattle loads
 * after setting Ladder mode. Constructing it hides the main screen and copies the shared selection
 * without calling Select. Later selections go to CharactersFactory and to LadderProgressManager,
 * and back or home restores the main screen.
 */
using UnityEngine;

using com.VelteRel;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;

public class WindowSelectCharacterTraningWithMapArg : IWindowSelectCharacterArg
{
    private readonly MainScreen _mainScreen;
    private System.Action _onSelected;
    private readonly string _mapId;

    public WindowSelectCharacterTraningWithMapArg(string mapId, MainScreen mainScreen, WindowBoost windowBoost)
    {
        IsTutorialMode = false;

        IsDisableButtons = false;
        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);
        // Kept as a scene name and passed unchanged to Application.LoadLevel.
        _mapId = mapId;


        // Assigned directly, so neither CharactersFactory nor LadderProgressManager is written,
        // and no event fires at construction.
        CharacterType = CharactersFactory.SelectedType;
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
        GameController.Mode = GameMode.Ladder;

        // A map id that names no scene in the build fails here at load time.
        Application.LoadLevel(_mapId);
        
    }

    public void GotoHome()
    {
        if (_mainScreen)
        {
            _mainScreen.gameObject.SetActive(true);
            _mainScreen.ShowMenu(true);
        }
    }

    public void GotoBack()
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
}
