/*
 * Shows the result of an asynchronous PvP battle and sends the player on to the next scene.
 * ReadParameter fills names, stars, the win/defeat widget, rewards, ratings, scroll fragments and
 * both player widgets from the IWindowResultAsyncArg, sets up tutorial mode, and subscribes a
 * one-shot AfterShow handler. That handler starts ShowLevelUp, which after a short delay can open
 * WindowScroll and then WindowLevelUp as modal windows. Each button method forwards to the
 * argument object and then hides the window. The two argument classes differ in the tutorial flag
 * and in which scenes some buttons load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Matching.Data;
using UnityEngine;

public class WindowResultAsync : UiWindow
{
    public List<UIButton> Buttons;

    public BonusesController BonusesLeft;

    public BonusesController BonusesRight;

    public UILabel PlayerLeftNameLabel;

    public UILabel PlayerRightNameLabel;

    public GameObject LeftStar;

    public GameObject RightStar;

    public UILabel ReplayButtonLabel;

    public List<PlayerWidget> PlayerWidgets;

    public GameObject TutorialGroup;

    /// <summary>
    /// Set once in ReadParameter and read later by ShowLevelUp, so ReadParameter must run before
    /// the window is shown.
    /// </summary>
    private bool _isShowLevelUp = false;

    [SerializeField]
    private GameObject retryButtonGo;

    public UIButton DojoButton;

    public UIButton BackToMapButton;

    public UIButton NextButton;

    public UIButton ShareButton;

	public TutorialViewStep TutorialViewStep;
    public float heartBeatScale = 1.6f;
    /// <summary>
    /// Casts the base parameter on each read, so assigning any object that does not implement
    /// IWindowResultAsyncArg fails with an InvalidCastException when it is read here.
    /// </summary>
    public IWindowResultAsyncArg Parameter
    {
        get
        {
            return (IWindowResultAsyncArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        MusikManager.SetFadeVolume();

        Character myCharacter = Team.I[CharactersFactory.SelectedType];
        // Maps the character's previous experience to a level and compares it with the current
        // level, so any change shows the level-up window. For example, if the previous experience
        // maps to level 3 and the level is now 4, the flag becomes true.
        _isShowLevelUp =
            !(LevelsConfig.I[myCharacter.Type].GetLevelByExperience(myCharacter.Experience.Previous).Number ==
              myCharacter.Level.Number);

        if (this.PlayerLeftNameLabel)
        {
            this.PlayerLeftNameLabel.text = Parameter.IsWin ? Parameter.WinnersName : Parameter.LoserName;
        }

        if (this.LeftStar)
        {
            this.LeftStar.SetActive(Parameter.IsWin);
        }

        if (this.RightStar)
        {
            this.RightStar.SetActive(!Parameter.IsWin);
        }

        WinDeffWidget winDeffWidget = transform.FindChild("WinDeff").GetComponent<WinDeffWidget>();
        if (winDeffWidget != null)
        {
            winDeffWidget.Show(Parameter.IsWin);
        }

        if (Parameter.IsWin)
        {
            AudioClip clip_win = (AudioClip)Resources.Load("Sound/Update_01/win sound", typeof(AudioClip));
            NGUITools.PlaySound(clip_win, 1.0f);
        }

        // Fills the shared result params only when nothing has set them yet, using current
        // experience, level number plus one and the current silver balance.
        if (LevelsManager._characterParams == null)
        {
            LevelsManager._characterParams = new mdl_CharacterResultParams((int) myCharacter.Experience.Value + 0, 0,
                (int) myCharacter.Level.Number + 1, MoneyManager.I.Get(CurrencyType.Silver), 0, CurrencyType.Silver);
        }

        this.BonusesLeft.AddExperience(Team.I[CharactersFactory.SelectedType]);
        this.BonusesLeft.AddMoney(AsynchPvPManager.I.Data.Reward.Silver, CurrencyType.Silver);
        // If the left rating call throws, the right rating is skipped as well, because both calls
        // share one catch that only logs.
        try
        {
            this.BonusesLeft.AddRaiting(AsynchPvPManager.I.Data.MyRating.Value, AsynchPvPManager.I.Data.MyRating.Direction);
            this.BonusesRight.AddRaiting(AsynchPvPManager.I.Data.OpponentRating.Value, AsynchPvPManager.I.Data.OpponentRating.Direction);
        }
        catch
        {
            Debug.Log("ERROR AddRaiting ");
        }

        this.BonusesLeft.AddScrolls(ScrollManager.I.CurrentlyScroll.Fragments);

        // Index 0 is the local player and index 1 the opponent, so the list needs at least two
        // widgets.
        PlayerWidgets[0].Parameter = Parameter.PlayerLeftArg;
        PlayerWidgets[1].Parameter = Parameter.PlayerRightArg;

        AudioClip clip_star = (AudioClip)Resources.Load("Sound/Update_01/star fall 1", typeof(AudioClip));
        NGUITools.PlaySound(clip_star, 1.0f);

        // Tutorial mode turns off every listed button so the player can only follow the tutorial
        // steps.
        if (Parameter.IsTutorialMode)
        {
            foreach (UIButton btn in Buttons)
            {
                btn.isEnabled = false;
            }
        }

        if (DojoButton)
        {
            // Shows the Dojo button only when the game runs in Asynch mode.
            DojoButton.gameObject.SetActive(GameController.Mode == com.VelteRel.GameMode.Asynch);
        }

        if (TutorialGroup)
        {
            TutorialGroup.SetActive(Parameter.IsTutorialMode);
        }

        if (Parameter.IsTutorialMode)
        {
            if (this.TutorialViewStep)
            {
				this.TutorialViewStep.HintText = Parameter.IsWin ? LocalizationManager.Text("windowscroll.scrolltutorial") : LocalizationManager.Text("windowscroll.scrolltutorial2");
            }

            // Starts the on-screen tutorial controller, then makes tutorial "4" the current
            // tutorial and starts it; the Start call depends on SetCurrentlyTutorial having run
            // first.
            TutorialGroup.GetComponent<TutorialController>().StartTutorial();
            TutorialsManager.I.SetCurrentlyTutorial(TutorialsManager.I.GeTutorialById("4"));
            TutorialsManager.I.CurrentlyTutorial.Start();
        }
        // Defers the level-up and scroll popups until the window has finished showing.
        this.AfterShow += this.AfterShowHandler;
    }

    private void AfterShowHandler(object sender, EventArgs arg)
    {
        // Unsubscribes before starting the coroutine so ShowLevelUp runs only once for each
        // ReadParameter call.
        this.AfterShow -= this.AfterShowHandler;
        // Started by name, so renaming ShowLevelUp breaks this call without a compile error.
        StartCoroutine("ShowLevelUp");
    }

    private IEnumerator ShowLevelUp()
    {

        yield return new WaitForSeconds(0.3f);

        ScrollManager scrollManager = ScrollManager.I;
        // The scroll window opens only when the last scroll history entry is a full collection. A
        // level-up window can open right after it, so both can be queued.
        if (scrollManager.History.Has && scrollManager.History.LastStatus == ScrollStatus.Collected)
        {
            WindowsManager.ShowModalWindow<WindowScroll>(new WindowScrollArg());
            
        }
        if (_isShowLevelUp)
        {
            // Passes the displayed level as Number + 1, the same offset used for the character
            // params above.
            WindowsManager.ShowModalWindow<WindowLevelUp>(new WindowLevelUpArg(GameController.I.GetMyFighter.CharacterType, (int)Team.I[CharactersFactory.SelectedType].Level.Number + 1, true));
        }
    }

    /// <summary>
    /// Like the other button handlers, hides the window even when no parameter is set.
    /// </summary>
    public void Home()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Home();
        }

        Hide();
    }

    public void ToMainScreen()
    {
        if (this.Parameter != null)
        {
            this.Parameter.ToMainScreen();
        }

        Hide();
    }

    public void NextOrReplay()
    {
        if (this.Parameter != null)
        {
            this.Parameter.NextOrReplay();
        }

        Hide();
    }

    public void Share()
    {
    }

    public void Dojo()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Dojo();
        }

        Hide();
    }
}

/// <summary>
/// Argument for a normal, non-tutorial result window; navigation runs through scene loads.
/// </summary>
public class WindowResultAsyncArg : IWindowResultAsyncArg
{
    private readonly BattleResultData _resultData;

    private PlayerWidgetArg _leftPlayerWidgetArg;
    private PlayerWidgetArg _rightPlayerWidgetArg;

    /// <summary>
    /// _resultData must be assigned before the loop, because IsWin reads it to mark the winner. The
    /// fighter whose ID matches the profile goes on the left; every other fighter overwrites the
    /// right slot, so the last non-matching fighter wins.
    /// </summary>
    public WindowResultAsyncArg(IFighter[] fighters, BattleResultData resultData)
    {
        IsTutorialMode = false;

        this._resultData = resultData;
        foreach (IFighter fighter in fighters)
        {
            if (fighter.ID == Game.Profile.Data.Id)
            {

                _leftPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, this.IsWin, string.Empty);

            }
            else
            {
                _rightPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, !this.IsWin, string.Empty);
            }
        }

    }

    public PlayerWidgetArg PlayerLeftArg
    {
        get
        {
            return _leftPlayerWidgetArg;
        }
    }
    public PlayerWidgetArg PlayerRightArg
    {
        get
        {
            return _rightPlayerWidgetArg;
        }
    }
    public bool IsTutorialMode { get; private set; }

    /// <summary>
    /// With no result data, the local player counts as the loser.
    /// </summary>
    public bool IsWin
    {
        get
        {
            if (this._resultData != null)
            {
                return this._resultData.WinnersStatus; 
            }

            return false;
        }
    }

    /// <summary>
    /// Falls back to a fixed placeholder text when result data is missing, and LoserName does the
    /// same.
    /// </summary>
    public string WinnersName
    {
        get
        {
            if (this._resultData != null)
            {
                return this._resultData.WinnerName; 
            }

            return "have not data";
        }
    }

    public string LoserName
    {
        get
        {
            if (this._resultData != null)
            {
                return this._resultData.LoserName; 
            }

            return "have not data";
        }
    }

    /// <summary>
    /// Checks run in order. If tutorials are available and tutorial "9" is available but not done,
    /// the ranking tutorial scene loads. Otherwise, if tutorial "5" is not done, the Main scene
    /// opens with the scroll view when no scroll is collected yet and the current scroll holds
    /// exactly one fragment. Every other case loads WorldMap.
    /// </summary>
    public void Home()
    {

        if (TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("9").IsDone && TutorialsManager.I.GeTutorialById("9").IsAvailable)
        {
            Application.LoadLevel("TutorialWorldMapRanking");
        }
        else if (TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("5").IsDone)
        {
            if (ScrollManager.I.Collected == 0 && ScrollManager.I.CurrentlyScroll.Fragments == 1)
            {
                MainScreen.Mode = MainScreen.MainScreenMode.OpenedScroll;
                Application.LoadLevel("Main");
            }
            else
            {
                Application.LoadLevel("WorldMap");
            }
        }
        else
        {
            Application.LoadLevel("WorldMap");
        }
    }

    public void ToMainScreen()
    {
        // Resets the main screen mode before loading, so Main opens in its default state.
        MainScreen.Mode = MainScreen.MainScreenMode.None;
        Application.LoadLevel("Main");
    }

    public void NextOrReplay()
    {
    }

    public void Dojo()
    {
        // Main reads this mode on load to open the customisation view.
        MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
        Application.LoadLevel("Main");
    }

    public void Share()
    {
    }
}

/// <summary>
/// Tutorial version of the result argument: IsTutorialMode is true, and apart from the navigation
/// methods it behaves the same as WindowResultAsyncArg.
/// </summary>
public class WindowTutorialResultAsyncArg : IWindowResultAsyncArg
{
	private readonly BattleResultData _resultData;

	private PlayerWidgetArg _leftPlayerWidgetArg;
	private PlayerWidgetArg _rightPlayerWidgetArg;

	public WindowTutorialResultAsyncArg(IFighter[] fighters, BattleResultData resultData)
	{
		IsTutorialMode = true;

		this._resultData = resultData;
		foreach (IFighter fighter in fighters)
		{
			if (fighter.ID == Game.Profile.Data.Id)
			{
				_leftPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, this.IsWin, string.Empty);
				
			}
			else
			{
				_rightPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, !this.IsWin, string.Empty);
			}
		}
		
	}

	public PlayerWidgetArg PlayerLeftArg
	{
		get
		{
			return _leftPlayerWidgetArg;
		}
	}
	public PlayerWidgetArg PlayerRightArg
	{
		get
		{
			return _rightPlayerWidgetArg;
		}
	}
	public bool IsTutorialMode { get; private set; }

	public bool IsWin
	{
		get
		{
			if (this._resultData != null)
			{
				return this._resultData.WinnersStatus; 
			}
			
			return false;
		}
	}

	public string WinnersName
	{
		get
		{
			if (this._resultData != null)
			{
				return this._resultData.WinnerName; 
			}
			
			return "have not data";
		}
	}

	public string LoserName
	{
		get
		{
			if (this._resultData != null)
			{
				return this._resultData.LoserName; 
			}
			
			return "have not data";
		}
	}
	
	public void Home()
	{
		
		// Unlike the normal argument, this check does not require TutorialsManager.I.IsAvaliable
		// before sending the player to the ranking tutorial.
		if (!TutorialsManager.I.GeTutorialById("9").IsDone && TutorialsManager.I.GeTutorialById("9").IsAvailable)
		{
			Application.LoadLevel("TutorialWorldMapRanking");
		}
		else if (TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("5").IsDone)
		{
			if (ScrollManager.I.Collected == 0 && ScrollManager.I.CurrentlyScroll.Fragments == 1)
			{
				MainScreen.Mode = MainScreen.MainScreenMode.OpenedScroll;
				Application.LoadLevel("Main");
			}
			else
			{
				Application.LoadLevel("WorldMap");
			}
		}
		else
		{
			Application.LoadLevel("WorldMap");
		}
	}

	public void ToMainScreen()
	{
		MainScreen.Mode = MainScreen.MainScreenMode.None;
		// Sets the main screen mode but loads WorldMap rather than Main, and Dojo below does the
		// same.
		Application.LoadLevel("WorldMap");
	}

	public void NextOrReplay()
	{
	}

	public void Dojo()
	{
		MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
		Application.LoadLevel("WorldMap");
	}

	public void Share()
	{
	}
}
