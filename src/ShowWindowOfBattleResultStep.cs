/*
 * Picks and opens the end-of-battle window from the current game mode and the referee's battle
 * result, raises a static notification once the window is shown, and finishes the step. Training,
 * test and brutal-reward async PvP use the training result window with mode-specific args; other
 * async PvP battles use the async window; tutorial mode uses the training window only while
 * tutorials are available; everything else falls to the regular battle result window.
 */
using System;
using Assets.Scripts;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Net;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Scroll;


public class ShowWindowOfBattleResultStep : GameStep
{
	public ShowWindowOfBattleResultStep(IGameData gameData) : base(gameData) { }

    /// <summary>
    /// Raised after whichever window opens and before OnFinished; the null check skips it when
    /// nothing is subscribed.
    /// </summary>
    public static event Action IsShowWindowOfBattleResult; 

    public override void Start(SendEvent sendEvent)
	{
		var refereeData = (RefereeData)GameData.GetData<RefereeData>();
		var fighters = ((Players)GameData.GetData<Players>()).ToArray<com.VelteRel.Games.TribalFight.Data.Fighter.IFighter>();
		
		if (GameController.Mode == com.VelteRel.GameMode.Training)
		{
            MainScreen.Mode = MainScreen.MainScreenMode.None;

			WindowsManager.ShowWindow<WindowTrainingResult>(new WindowTrainingResultArg(fighters, refereeData.BattleResult));
		}
        else if (GameController.Mode == com.VelteRel.GameMode.Test)
        {
            MainScreen.Mode = MainScreen.MainScreenMode.None;

            WindowsManager.ShowWindow<WindowTrainingResult>(new WindowTestResultArg(fighters, refereeData.BattleResult));
        }
        else if (GameController.Mode == com.VelteRel.GameMode.AsyncPvp)
        {
            if (AsynchPvPManager.I.Data.BrutalReward)
            {
                MainScreen.Mode = MainScreen.MainScreenMode.None;

                WindowsManager.ShowWindow<WindowTrainingResult>(new WindowAsynPvPResultArg(fighters, refereeData.BattleResult));
            }
            else
            if (!com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("4").IsDone && ScrollManager.I.NumFights >= 2 && refereeData.BattleResult.WinnersStatus)
            {
                WindowsManager.ShowWindow<WindowResultAsync>(new WindowTutorialResultAsyncArg(fighters, refereeData.BattleResult));
            }
            else
            {
                WindowsManager.ShowWindow<WindowResultAsync>(new WindowResultAsyncArg(fighters, refereeData.BattleResult));
            }
		}
		else 
		if (GameController.Mode == com.VelteRel.GameMode.Tutorial && (com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.IsAvaliable))
		{
			WindowsManager.ShowWindow<WindowTrainingResult>(new WindowTutorialResultArg(fighters, refereeData.BattleResult));
		}
		else
		{

            // Passes the local player's first direction: fighters[0]'s when it is the local
            // player, otherwise fighters[1]'s, so at least two fighters are required here.
            WindowsManager.ShowWindow<WindowBattleResult>(new WindowBattleResultArg(
                fighters,
                refereeData.BattleResult, fighters[0].ID == Game.Profile.Data.Id ? 
                                                    fighters[0].GetComponent<com.VelteRel.Games.TribalFight.Data.Fighter.FighterDirection>().FirstDirection : 
                                                    fighters[1].GetComponent<com.VelteRel.Games.TribalFight.Data.Fighter.FighterDirection>().FirstDirection));
		}


        if (IsShowWindowOfBattleResult != null)
        {
            IsShowWindowOfBattleResult();
        }

		OnFinished();
	}

    

	public override void Update(float value = 0)
	{
		
	}

	public override string StepId { get { return "ShowWindowOfBattleResultStep"; } }
}
