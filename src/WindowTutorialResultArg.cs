/*
 * Result-window argument for tutorial battles. It fills the same player widgets and winner and
 * loser texts as the training variant, but it marks tutorial mode, never needs a victory and
 * leaves ladder progress untouched. Home and Dojo mark the current tutorial step done before
 * loading the Main scene, while ToMainScreen and NextOrReplay only change scenes.
 */
using com.VelteRel.Games.TribalFight;
using UnityEngine;
using com.VelteRel.Matching.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Tutorials;
public class WindowTutorialResultArg : IWindowTrainingResultArg
{
    private readonly BattleResultData _resultData;
    
    private PlayerWidgetArg _leftPlayerWidgetArg;
    private PlayerWidgetArg _rightPlayerWidgetArg;

    public WindowTutorialResultArg( IFighter[] fighters, BattleResultData resultData)
    {IsTutorialMode = true;
        IsNeedVictory = false;
        // Set before the loop, because IsWin is read for each fighter.
        _resultData = resultData;
        foreach (var fighter in fighters)
        {
            // The local player goes left with IsWin, and every other fighter goes right with the
            // opposite flag. If no ID matches, the left argument stays null.
            if (fighter.ID == Game.Profile.Data.Id)
            {
                _leftPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, IsWin, string.Empty);
            }
            else
            {
                _rightPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, IsWin == false, string.Empty);
            }
        }
    }

    public PlayerWidgetArg PlayerLeftArg
    {
        get { return _leftPlayerWidgetArg; }
    }

    public PlayerWidgetArg PlayerRightArg
    {
        get { return _rightPlayerWidgetArg; }
    }

    public bool IsTutorialMode
    {
        get;
        private set;
    }

    public bool IsWin
    {
        get { return _resultData != null && _resultData.WinnersStatus; }
    }

    public string WinnersName
    {
        // Without result data, both names fall back to the same fixed placeholder text.
        get { return _resultData != null ? _resultData.WinnerName : "have not data"; }

    }

    public string LoserName
    {
        get { return _resultData != null ? _resultData.LoserName : "have not data"; }

    }

    public void Home()
    {
        TutorialsManager.I.CurrentlyTutorialStepDone();
        Application.LoadLevel("Main");

    }
    public void ToMainScreen()
    {
        MainScreen.Mode = MainScreen.MainScreenMode.None;
        Application.LoadLevel("Main");

    }
    public void NextOrReplay()
    {
        Application.LoadLevel("Ladder");
    }
    public void Dojo()
    {
        TutorialsManager.I.CurrentlyTutorialStepDone();
        MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
        Application.LoadLevel("Main");

    }
    public bool IsNeedVictory
    {
        get; private set;
    }
    public void Share()
    {
        
    }
}
