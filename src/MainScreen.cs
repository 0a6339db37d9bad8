/*
 * Drives the main menu. Awake registers the static instance, sets the game state to Menu and
 * adjusts buttons for offline mode. ReadParameter then creates the bottom menu widget and opens
 * whatever window the static Mode requests, resetting Mode so each request applies once. Most
 * openers are gated by the static canPress flag, which the shown code sets only when WinComics
 * raises isComicsEnd. Update keeps the bottom menu in step with the team's current character, and
 * ShowMenu toggles the menu together with the Menu/Player game state and the podium. MainScreenArg
 * exposes the nickname and currency balances.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Games.TribalFight.Single;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Money;
using UnityEngine;
using System.Collections;
using Data = com.VelteRel.Games.TribalFight.Data;

public class MainScreen : HasParameter
{
    #region Properties

    /// <summary>
    /// Typed view over the base parameter; the cast throws if another argument type was stored.
    /// </summary>
    public IMainScreenArg Parameter
    {
        get
        {
            return (IMainScreenArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    public static MainScreen I { get; private set; }

    /// <summary>
    /// Aspect ratio width/height; the float cast avoids integer division, so 1920x1080 gives about
    /// 1.78 instead of 1.
    /// </summary>
    private float SizeCof { get { return (float)Screen.width / Screen.height; } }

    #endregion

    #region Prefabs

    public DownlineGameMenuWidget DownlinePref;

    #endregion

    #region Containers

    public Transform DownlineContainer;

    #endregion

    #region Buttons

    public UIButton SinglePlayerButton;
    public UIButton PvPButton;
    public UIButton FriendsButton;
    public UIButton TraningButton;
    #endregion

    


    #region Do not remove, used in serialization

    /// <summary>
    /// Toggled by ShowMenu; if it is left null, ShowMenu changes only the game state and podium.
    /// </summary>
    public GameObject Menu = null;
    #endregion

    public FriendRequestCountWidget FriendRequestCountWidget;

    public CharPodiumController charPodiumController;

    #region Widgets

    private DownlineGameMenuWidget _downlineWidget;

    #endregion

    #region Parameters

    private int _requestCount;

    /// <summary>
    /// Static, so it starts false and is shared by all instances. Only HandleisComicsEnd sets it
    /// true, and until then every gated Open/Show method does nothing.
    /// </summary>
    static bool canPress;
    private bool _isShowed; 
  
    #endregion

    #region UserLevel

    public GameObject down_menu_panel;
    public GUISkin downWebCloseSkin;
    public string zombiesUrl = "http://studio.example/users";

    #endregion

    #region MonoBehaviour

    public enum MainScreenMode
    {
        None,
        OpenedAsynPvP,
        OpenedScroll,
        OpenedInBox,
        OpenedCustomsation
    }

    /// <summary>
    /// Static so it outlives this screen instance; ReadParameter reads it and resets it to None, so
    /// each request opens its window once.
    /// </summary>
    public static MainScreenMode Mode = MainScreenMode.None;

    protected override void ReadParameter()
    {
        
        base.ReadParameter();
        CreateDownline();
        if (_downlineWidget)
        {
            // ShowScroll becomes the widget's callback; Update rebuilds this argument whenever the
            // current character changes.
            _downlineWidget.Parameter = new DownlineGameMenuWidgetArg(Data.Team.I.CurrentCharacter, null, ShowScroll);
        }



        var mode = Mode;
        Mode = MainScreenMode.None;
        switch (mode)
        {
            case MainScreenMode.OpenedAsynPvP:
                OpenPlay();
                break;
            case MainScreenMode.OpenedInBox:
                ShowInBox();
                break;
            case MainScreenMode.OpenedScroll:
                // While tutorial "5" is available and unfinished, the tutorial scroll window
                // replaces the normal one. It opens only when nothing is collected and the current
                // scroll has one fragment; otherwise this branch opens nothing.
                if (TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("5").IsDone)
                {
                    if (ScrollManager.I.Collected == 0 &&
                        ScrollManager.I.CurrentlyScroll.Fragments == 1)
                    {
                        WindowsManager.ShowWindow<WindowScroll>(new WindowTutorialScrollArg());
                    }
                }
                else
                {
                    ShowScroll();
                }
                break;
            case MainScreenMode.OpenedCustomsation:
                // The static flag is set even when canPress makes OpenTraning do nothing.
                WindowSelectCharacter.OpenCustomisation = true;
                OpenTraning();
                break;
        }
        // Runs after the mode dispatch, so OpenPlay's ShowMenu(false) may already have switched
        // the state to Player.
        charPodiumController.Show();
    }

    private void Update()
    {
        // Compares character types every frame and rebuilds the argument only when they differ.
        if (_downlineWidget && _downlineWidget.Parameter.CharacterType != Data.Team.I.CurrentCharacter.Type)
        {
            _downlineWidget.Parameter = new DownlineGameMenuWidgetArg(Data.Team.I.CurrentCharacter, null, ShowScroll);
        }
    }

    void CreateDownline()
    {
        // Returns early when the widget already exists, so repeated calls create one copy. It also
        // returns when the prefab or container is unassigned.
        if (_downlineWidget || !DownlinePref || !DownlineContainer)
        {
            return;
        }

        _downlineWidget = Instantiate(DownlinePref) as DownlineGameMenuWidget;

        if (_downlineWidget)
        {
            _downlineWidget.transform.parent = DownlineContainer;
            _downlineWidget.transform.localPosition = Vector3.zero;
            _downlineWidget.transform.localScale = Vector3.one;
            _downlineWidget.transform.localRotation = Quaternion.identity;
        }
    }

    #endregion

    #region EventHandlers

  

    void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so a disabled screen stops receiving the
        // event.
        WinComics.isComicsEnd += HandleisComicsEnd;
    }

    void OnDisable()
    {
        WinComics.isComicsEnd -= HandleisComicsEnd;
    }

    void HandleisComicsEnd ()
    {
        canPress = true;
    }

    #endregion

    #region Methods
    protected override void Awake()
    {
        base.Awake();

        // Points to the most recently awakened MainScreen.
        I = this;

        Parameter = new MainScreenArg();

        Game.State = GameState.Menu;

        // The friends and training buttons always start disabled here.
        if (FriendsButton)
        {
            FriendsButton.isEnabled = false;
            }

        if (TraningButton)
        {
            TraningButton.isEnabled = false;
        }


        if (PvPButton)
        {
            // Offline mode hides PvP and centres the single-player button at x 0; online it sits
            // at x -280. Both keep y and z.
            PvPButton.gameObject.SetActive(!Game.IsOfflineMode);
            }

        if (SinglePlayerButton)
        {
            SinglePlayerButton.transform.localPosition = new Vector3(Game.IsOfflineMode ? 0 : -280,
            SinglePlayerButton.transform.localPosition.y,
            SinglePlayerButton.transform.localPosition.z);
        }
        if (FriendRequestCountWidget)
        {
            FriendRequestCountWidget.Parameter = new FriendRequestCountWidgetArg();
        }


        if (down_menu_panel)
            down_menu_panel.SetActive (true);
    }

    public void ShowInBox()
    {
        if (canPress)
            WindowsManager.ShowWindow<WindowInBox>(new WindowInBoxArg());
    }

    public void OpenAsynPvP()
    {
    }
    public void OpenFriends()
    {
        if (canPress)
            WindowsManager.ShowWindow<WindowFriends>(new WindowFriendsArg(this));
    }


    public void OpenTraning()
    {
        if (canPress)
            WindowsManager.ShowWindow<WindowSelectCharacter>( new WindowSelectCharacterForLadderArg(this));
    }

    public void OpenSingleForTutorial()
    {
        if (canPress)
            WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterTutorialrArg(this));
    }

    /// <summary>
    /// Shares OpenPlay's canPress gate and tutorial check, and forwards section to the character
    /// selection argument.
    /// </summary>
    public void OpenAutoShop(int section)
    {
        OpenPlay(section);
    }

    public void OpenPlay(int sectionAutoShop = 0)
    {
        if (canPress)
        {
            // The menu is hidden and the state set to Player before the tutorial check. It stays
            // hidden whether the tutorial map loads or the selection window opens.
            ShowMenu(false);
            if (!TutorialsManager.I.GeTutorialById("2").IsDone)
            {
                Application.LoadLevel("TutorialWorldMap");
            }
            else
            {
                WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterForAsynPvpArg(this, sectionAutoShop));
            }
        }
    }


    public void OpenMatching()
    {
    }

    public void OpenPlayLocal()
    {
        if (canPress)
        {
            WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterPvPLocalArg(this, null));
        }
    }

    public void OpenSettings()
    {
        // Loads the WindowSound prefab from Resources and parents the copy under this screen at
        // local z -100; unlike most openers it ignores canPress.
        GameObject dialogPrefab = (GameObject)(Resources.Load("WindowSound", typeof(GameObject)));
        GameObject window = (GameObject)Instantiate(dialogPrefab);
        window.transform.parent = this.transform;
        window.transform.localScale = Vector3.one;
        window.transform.localPosition = new Vector3(0, 0, -100);
    }

    public void ShowScroll()
    {
        if (canPress)
            WindowsManager.ShowWindow<WindowScroll>(new WindowScrollArg());
    }

    public void Share()
    {
    }


    public void ShowMenu(bool isShow)
    {
        _isShowed = isShow;
        if (Menu)
        {
            Menu.SetActive(isShow);
        }
        // Visible means Menu and hidden means Player; the podium is refreshed after each change.
        Game.State = _isShowed ? GameState.Menu : GameState.Player;
        charPodiumController.Show();
    }

    public bool IsShowed
    {
        get { return _isShowed; }
    }

    #endregion
    #region UserLevel methods

    void Start()
    {
        StartCoroutine(ShowTraning(5));
    }

    IEnumerator ShowTraning(float time)
    {
        yield return new WaitForSeconds(time);
    }



    #endregion

    #region UserLevel methods

    public void OpenExchengWeb()
    {
        
    }

    public void CloseExchengWeb()
    {
       
    }

    void OnApplicationPause(bool pauseStatus)
    {
        CloseExchengWeb();
    }

  
    #endregion
}

public class MainScreenArg : IMainScreenArg
{
    /// <summary>
    /// Each property reads the current value on every access; Real is the gold balance and Coins
    /// the silver one.
    /// </summary>
    public string Nickname
    {
        get { return Game.Profile.Data.Nickname; }
    }

    public int Real
    {
        get { return MoneyManager.I.Get(CurrencyType.Gold); }
    }

    public int Coins
    {
        get { return MoneyManager.I.Get(CurrencyType.Silver); }
    }

    
}
