/*
 * Runs the world map screen. Start requests the ratings list, shows the top panel, hides the
 * ranking and bottom panels, listens for camera zoom-ins and builds the bottom bar with GotoBack
 * as its button action. A zoom-in swaps the top panel for the ranking and bottom panels. Two
 * flags, _isRankingsOpened and _isZoomedIn, set how far each back press unwinds. The rankings
 * window is opened either directly or after a fresh list reply, and that reply can advance
 * tutorial 9.
 */
using com.VelteRel;
using com.VelteRel.Debug;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Countries;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Ratings;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;

/// <summary>
/// World map screen: zooming into a region swaps the top panel for the ranking and bottom panels,
/// and the back button walks back out one level at a time.
/// </summary>
public class WorldMapScreen : HasParameter {
    public DownlineGameMenuWidget DownlinePref;

    public Transform DownlineContainer;

    public Camera BackgroundCamera;

    public ComeOutPanel TopPanel;

    public WMSBottomPanel BottomPanel;

    public WMSRankingPanel LeftPanel;

    public Transform DownlinePanel;

    public WorldMapCamera WorldMapCamera;

    private DownlineGameMenuWidget _downlineWidget;

    public IWorldMapScreenArg Parameter
    {
        get { return (IWorldMapScreenArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    private CountryType _currCountry;
    
    private bool _isRankingsOpened;

    private bool _isZoomedIn;

    private RatingType _currentRatingType;

    void Awake()
    {
		// Scales the map viewport to the aspect ratio: size = 0.96 + limit * (ratio - 4/3). At 4:3
		// it is 0.96; at 16:9 it is about 0.96 - 0.225 * 0.444 = 0.86.
		float limit = -0.225f;
		// With limit at -0.225 this is 0.96 + 0.3 = 1.26, so a 4:3 ratio of 1.333 gives -0.3 +
		// 1.26 = 0.96.
		float fixed_screenSize = 0.96f - limit * 4f / 3f;
		float heightToWidthRatio = 0f;

		// The larger side is always divided by the smaller, so the ratio is at least 1 and
		// portrait and landscape screens of the same shape get the same size.
		if(Screen.height > Screen.width)
		{
			heightToWidthRatio = (float)Screen.height / Screen.width;
		} else {
			heightToWidthRatio = (float)Screen.width / Screen.height;
		}

		float screenSize = limit * heightToWidthRatio + fixed_screenSize;

		WorldMapCamera.gameObject.GetComponent<UIViewport>().fullSize = screenSize;
    }

    private void CreateDownline()
    {
        // Builds the bottom bar only once and only when prefab and container are set.
        if (_downlineWidget || !DownlinePref || !DownlineContainer)
        {
            return;
        }

        // The as cast yields null if the clone is not a DownlineGameMenuWidget, so the setup below
        // runs only on a real widget.
        _downlineWidget = Instantiate(DownlinePref) as DownlineGameMenuWidget;

        if (_downlineWidget)
        {
            // Local position, scale and rotation are reset so the widget sits at the container's
            // origin whatever transform the prefab carries.
            _downlineWidget.transform.parent = DownlineContainer;
            _downlineWidget.transform.localPosition = Vector3.zero;
            _downlineWidget.transform.localScale = Vector3.one;
            _downlineWidget.transform.localRotation = Quaternion.identity;
        }

    }

    void Start()
    {
        // The reply fills the top panel through its Awake subscription.
        RatingsManager.I.GetList();

        if (TopPanel)
        {
            TopPanel.Show();
        }

        if (LeftPanel)
        {
            LeftPanel.Hide();
        }

        if (BottomPanel)
        {
            BottomPanel.Hide();
        }
        
        if (WorldMapCamera)
        {
            WorldMapCamera.OnZoomedIn += OnZoomedInHandler;
        }

        // The scroll window opens on entry whenever the current scroll is already collected.
        if (ScrollManager.I.CurrentlyScroll.IsCollected)
        {
            WindowsManager.ShowWindow<WindowScroll>(new WindowScrollArg());
        }

        CreateDownline();
        if (_downlineWidget)
        {
            // GotoBack becomes the bar's button action, so that button drives the whole back
            // chain.
            _downlineWidget.Parameter = new DownlineGameMenuWidgetArg(Team.I[CharactersFactory.SelectedType], GotoBack);
        }
		(TopPanel as WMSTopPanel).FlagActive (-1);
    }

    /// <summary>
    /// Remembers the zoomed country so ToBattle picks that country's character.
    /// </summary>
    private void OnZoomedInHandler(CountryType countryType)
    {
        _isZoomedIn = true;
        _currCountry = countryType;

        if (TopPanel)
        {
            TopPanel.Hide();
        }

        if (LeftPanel)
        {
            LeftPanel.Show();
            // The rankings use the zoomed country's character, while BottomPanel.Show reads
            // CharactersFactory.SelectedType, so the two panels can show different characters.
            LeftPanel.GetRankingsFor(CountriesConfig.I.GetCountry(_currCountry).Character);
        }

        if (BottomPanel)
        {
            BottomPanel.Show();
        }

        if (_downlineWidget)
        {
            // The button reads back while zoomed in; GotoBack and OnRankingsOpen set it to the
            // character select text again on zoom-out.
            _downlineWidget.SetTextForButton(LocalizationManager.Text("button.back"));
        }
    }

    void Update()
    {
        
    }

    public void OpenCustomize()
    {
        if (BottomPanel)
        {
            // The Dojo window opens first, then the map's panels are hidden and the background
            // camera is switched on behind it.
            BottomPanel.OpenCustomize();
            BottomPanel.gameObject.SetActive(false);
        }

        if (LeftPanel)
        {
            LeftPanel.gameObject.SetActive(false);
        }

        if (DownlinePanel)
        {
            DownlinePanel.gameObject.SetActive(false);
        }

        if (BackgroundCamera)
        {
            BackgroundCamera.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The object's name selects the rating; any other name falls back to Global with no flag
    /// highlighted.
    /// </summary>
    public void OpenRankings(GameObject typeRating)
    {
        // With this flag set, the next GotoBack restores the panels and closes the window instead
        // of zooming out.
        _isRankingsOpened = true;

        if (BottomPanel)
        {
            BottomPanel.gameObject.SetActive(false);
        }
		// The three checks are independent; a name matching none of them keeps Global.
		RatingType type = RatingType.Global;
		if (typeRating.name == "1 Place") {
			type = RatingType.Global;
			(TopPanel as WMSTopPanel).FlagActive (0);

		}
		if (typeRating.name =="2 Place") {
			type = RatingType.BrutalTop;
			(TopPanel as WMSTopPanel).FlagActive (1);
		}
		if (typeRating.name =="3 Place") {
			type = RatingType.BestGears;
			(TopPanel as WMSTopPanel).FlagActive (2);

		}

        if (LeftPanel)
        {
            LeftPanel.OpenRankings(type, GotoBack);
            // The window is opened before the panel object is turned off; GotoBack turns it back
            // on.
            LeftPanel.gameObject.SetActive(false);
        }

        if (BackgroundCamera)
        {
            BackgroundCamera.gameObject.SetActive(true);
        }
    }

    public void ToBattle()
    {
        if (BottomPanel)
        {
            // The country is the one stored by the last zoom-in.
            BottomPanel.ToBattle(CountriesConfig.I.GetCountry(_currCountry).Character);
        }
    }

    /// <summary>
    /// Back unwinds in order: rankings window, then zoom, then leaves for the Main scene.
    /// </summary>
    public void GotoBack()
    {
        if (_isRankingsOpened)
        {
            // Restores exactly what OpenRankings hid and dims the flags again.
            _isRankingsOpened = false;

            if (BottomPanel)
            {
                BottomPanel.gameObject.SetActive(true);
            }

            if (LeftPanel)
            {
                LeftPanel.gameObject.SetActive(true);
                LeftPanel.CloseRankings();
            }

            if (BackgroundCamera)
            {
                BackgroundCamera.gameObject.SetActive(false);
            }
			(TopPanel as WMSTopPanel).FlagActive (-1);
        }
        else
        {
            if (_isZoomedIn)
            {
                _isZoomedIn = false;
                // BackToMap does not clear _isZoomedIn itself, so each caller clears it first.
                BackToMap();

                if (_downlineWidget)
                {
                    _downlineWidget.SetTextForButton(LocalizationManager.Text("button.charselect"));
                }
            }
            else
            {
                // The mode is a static set before the load, so the Main scene can read it when it
                // starts.
                MainScreen.Mode = MainScreen.MainScreenMode.OpenedAsynPvP;
                Application.LoadLevel("Main");
            }
        }
    }

    public void BackToMap()
    {
        if (TopPanel)
        {
            TopPanel.Show();
        }

        if (LeftPanel)
        {
            LeftPanel.Hide();
        }

        if (BottomPanel)
        {
            BottomPanel.Hide();
        }
        
        if (WorldMapCamera)
        {
            // The camera zoom-out runs after the panels are swapped back.
            WorldMapCamera.ZoomOut();
        }       
    }

    public void OnGlobalRankingsOpen()
    {
        // The flag object is found by its name, so the name checks in OnRankingsOpen pick the
        // rating.
        OnRankingsOpen(GameObject.Find("1 Place"));
    }

    public void OnBrutalRankingsOpen()
    {
        OnRankingsOpen(GameObject.Find("2 Place"));
    }

    public void OnBestGearsRankingsOpen()
    {
        OnRankingsOpen(GameObject.Find("3 Place"));
    }

    /// <summary>
    /// Rankings are shown after a fresh list arrives, and the map zooms out first so only the
    /// window stays open.
    /// </summary>
    public void OnRankingsOpen(GameObject typeRating) {
        // Unlike OpenRankings, this path leaves the bottom panel active and zooms the map out
        // instead.
        _isRankingsOpened = true;

		// A name matching none of the checks keeps the previous _currentRatingType.
		if (typeRating.name == "1 Place") {
			_currentRatingType = RatingType.Global;
			(TopPanel as WMSTopPanel).FlagActive (0);
		}
		if (typeRating.name =="2 Place") {
			_currentRatingType = RatingType.BrutalTop;
			(TopPanel as WMSTopPanel).FlagActive (1);
		}
		if (typeRating.name =="3 Place") {
			_currentRatingType = RatingType.BestGears;
			(TopPanel as WMSTopPanel).FlagActive (2);
		}

        // The handler is added before the request so the reply cannot be missed; it removes itself
        // on the first reply.
        RatingsManager.I.OnList += OnListHandler;
        RatingsManager.I.GetList();

        // The zoom-out runs at once, while the list request is still pending.
        if (_isZoomedIn)
        {
            _isZoomedIn = false;
            BackToMap();

            if (_downlineWidget)
            {
                _downlineWidget.SetTextForButton(LocalizationManager.Text("button.charselect"));
            }
        }
    }

    private void OnListHandler()
    {
        RatingsManager.I.OnList -= OnListHandler;

        // Closing the window clears the rankings flag so the next back press is not consumed by
        // it.
        WindowsManager.ShowWindow<WindowRankings>(new WindowRankingsArg(RatingsManager.I.Ratings.Get(_currentRatingType), () =>
        {
            _isRankingsOpened = false;
        }, true));

        // In tutorial 9, opening the Brutal or Best Gear ranking completes the current step and
        // moves to the next.
        if (TutorialsManager.I.IsAvaliable)
        {
            // The steps advance only while tutorial 9 is started and not done, and only for Brutal
            // or Best Gears; a Global ranking leaves the tutorial as it is.
            if (!TutorialsManager.I.GeTutorialById("9").IsDone)
            {
                if (TutorialsManager.I.GeTutorialById("9").IsStarted)
                {
                    if (_currentRatingType == RatingType.BrutalTop)
                    {
                        // The step comes from CurrentlyTutorial, not from tutorial 9 looked up by
                        // id.
                        var step = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep;
                        step.Done();

                        TutorialsManager.I.CurrentlyTutorial.Next();
                    }

                    if (_currentRatingType == RatingType.BestGears)
                    {
                        var step = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep;
                        step.Done();

                        TutorialsManager.I.CurrentlyTutorial.Next();
                    }
                }
            }
        }
    }

    public void CloseWindowRankings()
    {
        // Hides the window by type only; _isRankingsOpened is left as it is.
        WindowsManager.HideWindow<WindowRankings>();
    }
}
