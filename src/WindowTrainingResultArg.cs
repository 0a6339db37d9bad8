/*
 * Supplies the training result window with both players' widget data and the winner and loser
 * texts, and advances the current character's ladder progress during construction. A win moves to
 * the next step. If the step's opponent is CharacterType.Someone, a win instead completes the
 * chapter and returns to its beginning. A loss moves on only when the step needs no victory, and
 * otherwise reduces the retry count. Chapter or ladder completion events raised during that
 * advance open dialog windows, and the navigation methods load the follow-up scenes.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;
using UnityEngine;
using com.VelteRel.Matching.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Tutorials;
public class WindowTrainingResultArg : IWindowTrainingResultArg
{
    private readonly BattleResultData _resultData;
    
    private PlayerWidgetArg _leftPlayerWidgetArg;
    private PlayerWidgetArg _rightPlayerWidgetArg;

    public WindowTrainingResultArg(IFighter[] fighters, BattleResultData resultData)
    {
        IsTutorialMode = false;
        // Must be set before the loop, because IsWin reads it.
        _resultData = resultData;
        foreach (var fighter in fighters)
        {
           // The fighter whose ID matches the local profile goes left with IsWin, and every other
           // fighter goes right with the opposite flag. With several opponents the last one fills
           // the right slot, and if no ID matches, the left slot stays null.
           if (fighter.ID == Game.Profile.Data.Id)
            {
                _leftPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, IsWin, string.Empty);
            }
            else
            {
                _rightPlayerWidgetArg = new PlayerWidgetArg(fighter.Data.Nickname, fighter.Data.CharacterType, IsWin == false, string.Empty);
            }
        }

        // Read before progress moves, so it describes the step just fought.
        IsNeedVictory = LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.NeededVictory;
        
        if (IsWin)
        {
            // The handlers are attached only around the progress calls below, so they react only
            // to events raised during those calls.
            LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnChapterDone += OnChapterDoneHandler;
            LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnLadderDone += OnLadderDoneHandler;
            if(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Opponent.Character == CharacterType.Someone)
            {
                LadderProgressManager.I.ProgressOfCurrentlyCharacter.DoneCurrentlyChapter();
                LadderProgressManager.I.ProgressOfCurrentlyCharacter.GotoBegin();
            }
            else
            {
                LadderProgressManager.I.ProgressOfCurrentlyCharacter.GotoNextStep();
            }
            LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnChapterDone -= OnChapterDoneHandler;
            LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnLadderDone -= OnLadderDoneHandler;
        }
        else
        {
            if (IsNeedVictory == false)
            {
                LadderProgressManager.I.ProgressOfCurrentlyCharacter.GotoNextStep();
            }
            else
            {
                LadderProgressManager.I.ProgressOfCurrentlyCharacter.ReduceRetryCount();
            }

        }
    }

    private void OnChapterDoneHandler(Chapter chapter)
    {
        // Each handler detaches both handlers, so the first event to arrive ends further handling.
        // Removing a handler that is not attached has no effect.
        LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnChapterDone -= OnChapterDoneHandler;
        LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnLadderDone -= OnLadderDoneHandler;
        // Passes -1 in the ladder slot and the current chapter index in the chapter slot.
        ShowDragonDialog(-1, LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyChapterIndex);
        if (LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyChapterIndex == 0)
        {
            WindowsManager.ShowModalWindow<WindowNewEnemy>(new WindowNewEnemyArg(CharacterType.Qiu));
        }
    }
    private void OnLadderDoneHandler(Ladder ladder)
    {
        LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnChapterDone -= OnChapterDoneHandler;
        LadderProgressManager.I.ProgressOfCurrentlyCharacter.OnLadderDone -= OnLadderDoneHandler;
        // Example: a CurrentlyLadderIndex of 3 passes 2 as the finished ladder, with -1 in the
        // chapter slot.
        ShowDragonDialog(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyLadderIndex - 1 , -1);
    }

    private void ShowDragonDialog(int ladderFinished ,int chapterFinished)
    {
        WindowsManager.ShowModalWindow<WindowDragonDialog>(new WindowDragonDialogArg(ladderFinished,chapterFinished));
    }
    
    private void ShowNewEnemy(int ladderFinished,int chapterFinished)
    {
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
        // Without result data this is false, so the local player is shown as the loser.
        get { return _resultData != null && _resultData.WinnersStatus; }
    }

    public string WinnersName
    {
        get { return _resultData != null ? _resultData.WinnerName : "have not data"; }

    }

    public string LoserName
    {
        get { return _resultData != null ? _resultData.LoserName : "have not data"; }

    }

    public void Home()
    {
        // In offline mode Home does nothing.
        if (Game.IsOfflineMode == false)
        {
            GameController.Mode = GameMode.QuickMatch;
            // Which world map scene loads depends on whether tutorial "2" is done.
            if (TutorialsManager.I.GeTutorialById("2").IsDone)
            {
                Application.LoadLevel("WorldMap");
            }
            else
            {
                Application.LoadLevel("TutorialWorldMap");
            }
        }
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
        MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
    Application.LoadLevel("Main");

    }
    public bool IsNeedVictory
    {
        get;private set;
    }
    public void Share()
    {
        
    }
}
