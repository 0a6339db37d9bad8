/*
 * Gives the result window a player widget argument for each side, the win state and the names
 * after a load-test battle. Unlike the PvP result, each side shows the fighter's own nickname, and
 * only the win flag comes from the battle result. The navigation methods reset no screen mode
 * before loading.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Matching.Data;
using Privanor;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.IAP.Data;
using IFacebook.Common;

using IFacebook.Model;
using com.VelteRel.IAP;

using IFacebook.Request;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Result argument used by the load test. Every navigation action reloads the test start scene.
/// </summary>
public class WindowTestResultArg : IWindowTrainingResultArg {
	#region Fields

	private readonly BattleResultData _resultData;
	private PlayerWidgetArg _leftPlayerWidgetArg;
	private PlayerWidgetArg _rightPlayerWidgetArg;

	#endregion
	public WindowTestResultArg(IFighter[] fighters, BattleResultData resultData) {
		

        // IsNeedVictory is never set here, so it stays false and the replay button always reads
        // "next".
        IsTutorialMode = false;
		
		// This is assigned before the loop because IsWin reads it. With a null result, IsWin is
		// false, so the local fighter is flagged as the loser and the opponent as the winner.
		_resultData = resultData;
		

		foreach (IFighter fighter in fighters) 
        {
			// Only the fighter whose ID equals the profile id goes on the left. If none matches,
			// PlayerLeftArg stays null, and with several other fighters the last one fills the
			// right.
			if (fighter.ID == Game.Profile.Data.Id) 
            {
					_leftPlayerWidgetArg =
                    new PlayerWidgetArg (
						fighter.Data.Nickname,
						fighter.Data.CharacterType,
						IsWin,
						string.Empty);
			} 
            else 
            {
				 _rightPlayerWidgetArg =
                    new PlayerWidgetArg (
						fighter.Data.Nickname,
						fighter.Data.CharacterType,
						!IsWin,
						string.Empty);

            
			}
		}
		


    }

    private void ShowNewEnemy(int ladderFinished, int chapterFinished) {
    }

	public PlayerWidgetArg PlayerLeftArg {
		get{ return 
		_leftPlayerWidgetArg;}
	}

    public PlayerWidgetArg PlayerRightArg {
		get{ return 
		
		_rightPlayerWidgetArg;}
	}

    public bool IsTutorialMode { get; private set; }

    public bool IsWin {
        get { return _resultData != null ? _resultData.WinnersStatus : false; }
    }

    /// <summary>
    /// Without result data, these names fall back to a fixed placeholder string.
    /// </summary>
    public string WinnersName {
        get { return _resultData != null ? _resultData.WinnerName : "have not data"; }
    }

    public string LoserName {
        get { return _resultData != null ? _resultData.LoserName : "have not data"; }
    }

    public void Home() {
		Application.LoadLevel("LoadTestStart");

    }

    public void ToMainScreen() {
		Application.LoadLevel("LoadTestStart");
    }

    public void NextOrReplay() {
		Application.LoadLevel("LoadTestStart");
    }

    public void Dojo() {
		Application.LoadLevel("LoadTestStart");
    }

    public bool IsNeedVictory { get; private set; }

    /// <summary>
    /// Left empty, so the share action has no effect.
    /// </summary>
    public void Share() {
        
    }
}
