/*
 * Drives the in-battle hint panel and the leave-battle action. Each time the panel is enabled, it
 * shows either the quick or the slow combo hint, depending on whether the local fighter's
 * character is Faster. LeaveBattle leaves Single mode at once, after resetting the single session
 * and using up a retry. In AsyncPvP mode it first asks for confirmation. GotoMain resets global
 * battle state before loading Main.
 */
using System;
using com.VelteRel;
using com.VelteRel.Debug;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Ladder;
using UnityEngine;
using Random = UnityEngine.Random;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Single;

public class WindowBattleHint : MonoBehaviour 
{
	public GameObject QuickCombo;
	public GameObject SlowCombo;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// OnEnable runs on every activation, so the hint follows the current fighter.
	/// </summary>
	void OnEnable() 
	{
		var characterSpeed = false;
		
		// Any exception along the lookup chain, such as a missing fighter or null data, falls back
		// to the slow hint; finally applies the result either way.
		try
		{
            characterSpeed = Fighters.I.Get(Game.Profile.Data.Id).Data.Character.Speed == CharacterSpeedType.Faster;
		}
		catch(Exception) 
		{
			characterSpeed = false;
		}
		finally
		{
			if (QuickCombo)
				QuickCombo.SetActive(characterSpeed);
			if (SlowCombo)
				SlowCombo.SetActive(!characterSpeed);
		}
	}
	
	public void LeaveBattle()
	{
		// Modes other than Single and AsyncPvP make the call do nothing.
		if (GameController.Mode == GameMode.Single)
		{
            SingleManager.I.Reset();
            LadderProgressManager.I.ProgressOfCurrentlyCharacter.ReduceRetryCount();
            GotoMain();
		}

	    if (GameController.Mode == GameMode.AsyncPvP)
        {
            // Nothing happens until the player confirms; cancel leaves the battle running.
            DialogManager.ShowDialog(new WindowDialogArg(
                                         LocalizationManager.Text("window.battleHint.dialog.leaveBattle"),
                                         " ",
                                         LocalizationManager.Text("button.confirm"),
                                         LocalizationManager.Text("button.cancel"))
                                         {
                                             ActionYes = () =>
                                                 {
                                                    // The async match is finished with false before
                                                    // leaving.
                                                    AsynchPvPManager.I.Finish(false);

                                                    GotoMain();
                                                }
                                         });
        }
	}

	private void GotoMain()
	{
        // Time.timeScale persists across scene loads, so it is restored and all HOTween tweens are
        // killed before Main loads.
        Time.timeScale = 1f;
		Holoville.HOTween.HOTween.Kill();
		Round.TotalRounds = 0;
		MainScreen.Mode = MainScreen.MainScreenMode.None;
		Application.LoadLevel("Main");
	}
}
