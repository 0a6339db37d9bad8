/*
 * Fight result window. ReadParameter fills in names, stars, the win sound, money and experience
 * bonuses, player widgets and button states from the arg. It also works out whether a level-up
 * happened and, in brutal async PvP, unlocks the right player's character on a win. It then hooks
 * AfterShow once, so 0.3 seconds after the window appears the level-up window and then the
 * congratulations window for a new character can open. Button handlers call the matching arg
 * action and hide the window.
 */
using com.VelteRel;
using System;
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Matching.Data;
using Privanor;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.IAP.Data;
using IFacebook.Common;

using IFacebook.Model;
using com.VelteRel.IAP;

using IFacebook.Request;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.InBox;

public class WindowTrainingResult : UiWindow {
	public List<UIButton> Buttons;
    public BonusesController Bonuses;
    public UILabel PlayerLeftNameLabel;
    public UILabel PlayerRightNameLabel;
    public GameObject LeftStar;
    public GameObject RightStar;
    public UILabel ReplayButtonLabel;
    public List<PlayerWidget> PlayerWidgets;

    public GameObject TutorialGroup;
    [SerializeField] private GameObject retryButtonGo;

    public UIButton DojoButton;

    public UIButton BackToMapButton;
        
    public UILabel BackLabelButton;

    public UIButton NextButton;

    public UIButton ShareButton;

    private bool _isShowLevelUp;

	public float heartBeatScale = 1.6f;
        

    public IWindowTrainingResultArg Parameter {
        get {return (IWindowTrainingResultArg) base.Parameter;
        }
        set {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter() {
		// Compared with BrutalReward below, so isBrutalsouls needs that flag to be true.
		bool _isAsyncPvP = true;
		
        base.ReadParameter();
        MusikManager.SetFadeVolume();

        var ch = Team.I[CharactersFactory.SelectedType];

		
		bool isBrutalsouls = GameController.Mode == GameMode.AsyncPVP
                              && AsynchPvPManager.I.Data.BrutalReward == _isAsyncPvP;
        // Ladder mode, or the brutal async PvP case, shows the Dojo and Next buttons.
        bool isLadder = GameController.Mode == GameMode.Ladder || isBrutalsouls;

        // Compares the level reached by the previous experience with the current level: for
        // example, previous level 3 and current level 4 sets the flag. Brutal mode clears it again
        // below.
        _isShowLevelUp = LevelsConfig.I[ch.Type].GetLevelByExperience(ch.Experience.Previous).Number
                         != ch.Level.Number;

        if (PlayerLeftNameLabel) {
            PlayerLeftNameLabel.text = Parameter.IsWin ? Parameter.WinnersName : Parameter.LoserName;
        }
        if (LeftStar) {
            LeftStar.SetActive(Parameter.IsWin);
        }
        if (RightStar) {
            RightStar.SetActive(!Parameter.IsWin);
        }

        WinDeffWidget winDeffWidget = transform.FindChild("WinDeff").GetComponent<WinDeffWidget>();
        if(winDeffWidget != null) {
        	winDeffWidget.Show(Parameter.IsWin);
        }
        if(Parameter.IsWin)
        {
           AudioClip _audioWin = Resources.Load("Sound/Update_01/win sound", typeof(AudioClip)) as AudioClip;
           NGUITools.PlaySound(_audioWin, 1.0f);
        }
        // Created only when missing, with the next level number and the current silver; its
        // currentCurrency feeds the money bonus below.
        if(LevelsManager._characterParams == null) {
        LevelsManager._characterParams = new mdl_CharacterResultParams((int) ch.Experience.Value,
                0,
                (int) ch.Level.Number + 1, MoneyManager.I.Get(CurrencyType.Silver),
                0,
                CurrencyType.Silver);
        }

        if (isBrutalsouls) {
            _isShowLevelUp = false;
            InBoxManager.I.GetMessages();
            if (Parameter.IsWin) {
                Game.NewCharacter = Parameter.PlayerRightArg.CharacterType;
                // Game.NewCharacter is read in ShowLevelUp to open the congratulations window.
                Team.I[Parameter.PlayerRightArg.CharacterType].Unlock();
            }
        }

		// Adds the silver earned in this fight: 1200 now and 1000 before adds 200.
		Bonuses.AddMoney(MoneyManager.I.Get(CurrencyType.Silver) - MoneyManager.I.GetPrev(CurrencyType.Silver), LevelsManager._characterParams.currentCurrency);
        Bonuses.AddExperience(ch);

        // Needs at least two widgets, left then right.
        PlayerWidgets[0].Parameter = Parameter.PlayerLeftArg;
        PlayerWidgets[1].Parameter = Parameter.PlayerRightArg;
        
        AudioClip _audio = Resources.Load("Sound/Update_01/star fall 1", typeof(AudioClip)) as AudioClip;
        NGUITools.PlaySound(_audio, 1.0f);


        SetRetry();

        if (DojoButton)
        {
            DojoButton.gameObject.SetActive(isLadder);
        }

        if (BackToMapButton)
        {
            BackToMapButton.gameObject.SetActive(true);
        }

        if (BackLabelButton) 
        {
            // Training always shows the literal Replay. Otherwise the pref decides: while it is 0
            // the continue text shows, and once it is set the tournament text shows.
            var backButtonLebelText = GameController.Mode == GameMode.Training 
                ? "Replay"
                : PlayerPrefs.GetInt("firstBattleTutorial", 0) > 0
                ? LocalizationManager.Text("button.worldtournament") 
                : LocalizationManager.Text("button.continue");
            BackLabelButton.text = backButtonLebelText;
        }
        // Set after the label is chosen, so later result screens read 1.
        PlayerPrefs.SetInt("firstBattleTutorial", 1);

        
        if (NextButton) {
            NextButton.gameObject.SetActive(isLadder);
        }

        if (ShareButton) {
            ShareButton.gameObject.SetActive(false);
        }
        

        if (BackLabelButton && LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null) 
        {
            // BackLabelButton is checked for null here, as above.
            BackLabelButton.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        }
        else if (BackLabelButton)
        {
         	BackLabelButton.bitmapFont = LocalizationManager.langNode.mainFont;
        }
		
		// Subscribed on every ReadParameter; the handler removes itself, so the level-up check
		// runs once per show.
		AfterShow += AfterShowHandler;
    }

    private void AfterShowHandler(object sender, EventArgs arg) {
        AfterShow -= AfterShowHandler;
        // Started by name, so the string must match the coroutine method.
        StartCoroutine("ShowLevelUp");
    }

    

    private IEnumerator ShowLevelUp() {
        // Waits 0.3 seconds after the window is shown before opening any modal.
        yield return new WaitForSeconds(0.3f);
		
		   
        if (_isShowLevelUp) {
            WindowsManager.ShowModalWindow<WindowLevelUp>(new WindowLevelUpArg(
                GameController.I.GetMyFighter.CharacterType,
                (int) Team.I[CharactersFactory.SelectedType].Level.Number + 1, true));
		} 
		
        // Checked after the level-up window, so both can open; the value is not reset here.
        if (Game.NewCharacter != CharacterType.None) 
        {
			
            OpenCongratilationWindow(Game.NewCharacter);
			
		} 
		

    }

    /// <summary>
    /// Each button handler runs the arg action only when an arg exists, then always hides.
    /// </summary>
    public void Home() {
        if (Parameter != null)
            Parameter.Home();
        Hide();
    }

    public void ToMainScreen() {
        if (Parameter != null)
            Parameter.ToMainScreen();

        Hide();
    }

    public void NextOrReplay() {
        if (Parameter != null)
            Parameter.NextOrReplay();
        Hide();
    }

    public void Share() {
       
    }

    public void Dojo() {
        if (Parameter != null)
            Parameter.Dojo();
        Hide();
    }

    private void OpenCongratilationWindow(CharacterType ch)
	{
        // The red dragon gets its own title and no buy notice; every other character gets the
        // generic new-character text and notice.
        string title = ch == CharacterType.DragonRed
                ? LocalizationManager.Text("window.congratulations.msg.newDragonAvatar")
                : LocalizationManager.Text("window.congratulations.msg.openNewCharater");
        string notice = ch == CharacterType.DragonRed
                ? string.Empty
                : LocalizationManager.Text("window.congratulations.notice.buy");
        WindowsManager.ShowModalWindow<WindowCongratulations>(new WindowCongratulationsArg(
			ch, title, notice));
	}

    private void SetRetry() {
        if (ReplayButtonLabel) {

            if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null) {
                ReplayButtonLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
            }
            else
            {
                ReplayButtonLabel.bitmapFont = LocalizationManager.langNode.mainFont;
            }

            // A win, or a fight that doesn't need victory, shows Next. Otherwise the retry count
            // sets the text: 1 gives last chance, and 3 is formatted into the retry string.
            // Without ladder progress the text stays as it was.
            if(Parameter.IsWin || !Parameter.IsNeedVictory){
                ReplayButtonLabel.text = LocalizationManager.Text("button.next");
            } else {
                if(LadderProgressManager.I.ProgressOfCurrentlyCharacter != null){
                    string replayButtonLabelText = LadderProgressManager.I.ProgressOfCurrentlyCharacter.RetryCount == 1
                        ? LocalizationManager.Text("button.lastchance")
                        : string.Format(LocalizationManager.Text("button.retry"), LadderProgressManager.I.ProgressOfCurrentlyCharacter.RetryCount);
                    ReplayButtonLabel.text = replayButtonLabelText;    
                }
            }
        }
    }
}
