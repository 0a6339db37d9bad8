/*
 * Default parameter for character selection opened from the main screen. The constructor hides the
 * main screen and its menu, and a later back or home press brings them back. Select stores the
 * choice in CharactersFactory.SelectedType and notifies listeners only when the choice changes.
 * ToBattle chooses between a connection check and matchmaking. An optional shop section passes
 * through to the dojo's auto-shop.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowSelectCharacterArg : IWindowSelectCharacterArg
{
  private readonly MainScreen _mainScreen;
  private System.Action _onSelected;
  private int _sectionAutoShop;

  /// <summary>
  /// CharacterType is not set here, so it keeps its default until the first Select.
  /// </summary>
  public WindowSelectCharacterArg (MainScreen mainScreen, WindowBoost windowBoost, int sectionAutoShop = 0)
  {
    IsTutorialMode = false;
    IsDisableButtons = false;
    _sectionAutoShop = sectionAutoShop;

    _mainScreen = mainScreen;
    _mainScreen.gameObject.SetActive (false);

    _mainScreen.ShowMenu (false);
  }

  public event System.Action OnSelected {
    add { _onSelected += value; }
    remove { _onSelected -= value; }
  }

  /// <summary>
  /// A repeated choice neither writes SelectedType nor raises OnSelected.
  /// </summary>
  public void Select (CharacterType characterType)
  {
    if (CharacterType != characterType) {
            CharacterType = characterType;
            CharactersFactory.SelectedType = CharacterType;

      if (_onSelected != null)
        _onSelected ();
    }
  }

  public CharacterType CharacterType { get; private set; }

  public int SectionAutoShop {
    get { return _sectionAutoShop; }
  }

        
    /// <summary>
    /// A ping of 100 or more goes to an internet check window first; otherwise matching starts at
    /// once with the current bet.
    /// </summary>
    public void ToBattle ()
    {
        // Hides every window first, so the next window shown is the only one open.
        WindowsManager.HideAllWindows ();


        if (Game.NetworkHelper.CurentPing >= 100)
            WindowsManager.ShowWindow<WindowInternetCheck> (new WindowInternetCheckArg (_mainScreen));
        else
            WindowsManager.ShowWindow<WindowMatching> (new WindowMatchingArg (_mainScreen, LevelsManager.Bet));

  }
    /// <summary>
    /// GotoBack and GotoHome both restore the main screen. Unity's bool check skips a null or
    /// destroyed screen.
    /// </summary>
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
  public void OpenDojo (int sectionAutoShop = 0)
  {
    WindowsManager.ShowWindow<WindowDojo> (new WindowDojoArg (WindowSelectCharacter.I, sectionAutoShop));
  }

  public bool IsTutorialMode { get; private set; }
  public bool IsDisableButtons { get; private set; }
}
