/*
 * Builds the data for the win/lose window from the fighters, the BattleResultData and the local
 * player's side. It resolves each side's name and builds a PlayerWidgetArg for each side, flagged
 * with whether that side won. Null result data is allowed: names stay empty, both widget args stay
 * null, and the getters return placeholders. Dojo sets a static main-screen mode before loading
 * Main.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Matching.Data;
using UnityEngine;
using Random = UnityEngine.Random;
using com.VelteRel.Games.TribalFight.GameSession.Data;

public class WindowBattleResultArg : IWindowBattleResultArg
{
	private readonly BattleResultData _resultData;
	private readonly DirectionType _yourDirection;
    private PlayerWidgetArg _leftPlayerWidgetArg;
    private PlayerWidgetArg _rightPlayerWidgetArg;

	public WindowBattleResultArg(IFighter[] fighters, BattleResultData resultData, DirectionType yourDirection)
	{
        _resultData = resultData;
		_yourDirection = yourDirection;

        var leftName = String.Empty;
        var rightName = String.Empty;
        
        // Without result data, PlayerLeftArg and PlayerRightArg return null, so the window's
        // widgets receive null.
        if (_resultData != null)
        {
            if (_resultData.WinnersStatus)
            {
                // With a win on Left, the left name is WinnerName and the right is LoserName; a
                // loss swaps them.
                leftName = _yourDirection == DirectionType.Left
                    ? _resultData.WinnerName
                    : _resultData.LoserName;
                rightName = _yourDirection == DirectionType.Right
                    ? _resultData.WinnerName
                    : _resultData.LoserName;
            }
            else
            {
                leftName = _yourDirection == DirectionType.Left
                    ? _resultData.LoserName
                    : _resultData.WinnerName;
                rightName = _yourDirection == DirectionType.Right
                    ? _resultData.LoserName
                    : _resultData.WinnerName;
            }

            // Non-Left fighters fill the right slot, and a later fighter on the same side
            // overwrites an earlier one.
            for (var i = 0; i < fighters.Length; i++)
            {
                if (fighters[i].GetComponent<FighterDirection>().FirstDirection == DirectionType.Left)
                {
                    // Flags whether this side won: the local side gets IsWin and the other side
                    // !IsWin. With YourDirection Right and a loss, the left flag is true and the
                    // right is false.
                    _leftPlayerWidgetArg = new PlayerWidgetArg(leftName,
                        fighters[i].Data.CharacterType, _yourDirection == DirectionType.Left ? IsWin : !IsWin, String.Empty);
                }
                else
                {
                    _rightPlayerWidgetArg = new PlayerWidgetArg(rightName,
                        fighters[i].Data.CharacterType, _yourDirection == DirectionType.Right ? IsWin : !IsWin, String.Empty);
                }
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
	
	public DirectionType YourDirection
	{
		get
		{
			return _yourDirection;
		}
	}

	/// <summary>
	/// False without result data.
	/// </summary>
	public bool IsWin
	{
		get
		{
            if (_resultData != null)
            {
                return _resultData.WinnersStatus;
            }

		    return false;
		}
	}

	public string WinnersName
	{
		get
		{
		    // Placeholder text shown when there is no result data.
		    return _resultData != null ? _resultData.WinnerName : "have not data";
		}
	}
	
	public string LoserName
	{
		get
		{
		    return _resultData != null ? _resultData.LoserName : "have not data";
		}
	}

	public float Award
	{
		get
		{
		    return _resultData != null ? _resultData.Award : 0f;
		}
	}

	public CurrencyType AwardType
	{
		get
		{
			// Falls back to Gold, so the window still swaps its money sprite.
			return _resultData != null 
                ? _resultData.AwardType 
                : CurrencyType.Gold;
		}
	}

	public void Home()
	{
		Application.LoadLevel("Main");
	}

	public void Share()
	{
	}

	public void Dojo()
	{
		// The mode is a static field, so it survives the scene load that follows.
		MainScreen.Mode = MainScreen.MainScreenMode.OpenedCustomsation;
		Application.LoadLevel("Main");
	}
}
