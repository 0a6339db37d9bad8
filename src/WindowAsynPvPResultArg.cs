/*
 * Builds what the result window reads after an asynchronous PvP match: a player widget argument
 * for each side, the win state, both names and scene navigation. The constructor walks the
 * fighters once and takes the names from the battle result rather than from the fighters.
 * IsTutorialMode and IsNeedVictory are fixed false, so the result window's replay label always
 * shows the next text.
 */
using com.VelteRel;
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
using com.VelteRel.Games.TribalFight.AsynchPvP;

/// <summary>
/// Result argument for asynchronous PvP. The left side is the local player, chosen by matching the
/// profile id.
/// </summary>
public class WindowAsynPvPResultArg : IWindowTrainingResultArg {
	#region Fields

	private readonly BattleResultData _resultData;
	private PlayerWidgetArg _leftPlayerWidgetArg;
	private PlayerWidgetArg _rightPlayerWidgetArg;

	#endregion
	public WindowAsynPvPResultArg(IFighter[] fighters, BattleResultData resultData) {
		

        IsTutorialMode = false;
		IsNeedVictory = false;

		// This is stored before the fighter loop because IsWin, which is read inside the loop,
		// depends on it. The loop also reads resultData directly, so it must not be null when
		// fighters has entries.
		_resultData = resultData;

		
		
		foreach (IFighter fighter in fighters) 
        {
			if (fighter.ID == Game.Profile.Data.Id) 
            {
					// The local fighter gets the winner name when WinnersStatus is true and the
					// loser name otherwise. For example, a won battle gives WinnerName with a win
					// flag of true.
					_leftPlayerWidgetArg =
                    new PlayerWidgetArg (
						_resultData.WinnersStatus ? _resultData.WinnerName : _resultData.LoserName,
						fighter.Data.CharacterType,
						IsWin,
						string.Empty);
			} 
            else 
            {
				 // Every other fighter takes the opposite name and flag. With several opponents,
				 // the last one in the array ends up on the right, and a side with no fighter
				 // stays null.
				 _rightPlayerWidgetArg =
                    new PlayerWidgetArg (
						!_resultData.WinnersStatus ? _resultData.WinnerName : _resultData.LoserName,
						fighter.Data.CharacterType,
						!IsWin,
						string.Empty);

            
			}
		}
		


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

    /// <summary>
    /// A missing result counts as a loss, and the name getters below return a fixed placeholder
    /// instead.
    /// </summary>
    public bool IsWin {
        get { return _resultData != null ? _resultData.WinnersStatus : false; }
    }

    public string WinnersName {
        get { return _resultData != null ? _resultData.WinnerName : "have not data"; }
    }

    public string LoserName {
        get { return _resultData != null ? _resultData.LoserName : "have not data"; }
    }

    public void Home() {
        Application.LoadLevel("WorldMap");
    }

    public void ToMainScreen() {
		// The mode is reset so the main scene opens in its None mode rather than in a mode left by
		// an earlier screen.
		MainScreen.Mode = MainScreen.MainScreenMode.None;
		Application.LoadLevel("Main");
    }
	
    public void NextOrReplay() {
        // Only asynchronous PvP with the brutal reward goes back to the main screen; every other
        // case returns to the ladder.
        if (GameController.Mode == GameMode.AsyncPVP) 
        {
            if (AsynchPvPManager.I.Data.BrutalReward) 
            {
                if (IsWin) 
                {
                    // A win opens customisation, where the unlocked character is available, and a
                    // loss opens the inbox.
                    MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
			        Application.LoadLevel("Main");
                }
                else
                {
                    MainScreen.Mode = MainScreen.MainScreenMode.OpenedInBox;
                    Application.LoadLevel("Main");
                }
            }
            else
            {
                Application.LoadLevel("Ladder");
            }    
        }
        else
        {
            Application.LoadLevel("Ladder");
        }    
    }

    public void Dojo() {
        MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
        Application.LoadLevel("Main");
    }

    public bool IsNeedVictory { get; private set; }

    public void Share() {
        
    }
}
