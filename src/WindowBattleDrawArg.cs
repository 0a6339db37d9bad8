/*
 * Builds the data for the draw window from the battle's fighters, its BattleResultData and the
 * local player's side. The constructor turns WinnersStatus and the local side into a name for each
 * side. It then builds one PlayerWidgetArg for each side, using each fighter's FirstDirection. The
 * getters return placeholders when the result data is null.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Matching.Data;
using com.VelteRel.Games.TribalFight.GameSession.Data;
using UnityEngine;

public class WindowBattleDrawArg : IWindowBattleDrawArg
{
	private readonly BattleResultData _resultData;
	private readonly DirectionType _yourDirection;
    private PlayerWidgetArg _leftPlayerWidgetArg;
    private PlayerWidgetArg _rightPlayerWidgetArg;

	public WindowBattleDrawArg(IFighter[] fighters, BattleResultData resultData, DirectionType yourDirection)
	{
        _resultData = resultData;
		_yourDirection = yourDirection;

        var leftName = String.Empty;
        var rightName = String.Empty;

        // WinnersStatus is read from the local player's view: a win gives the local side
        // WinnerName. For example, a loss with YourDirection Right makes left WinnerName and right
        // LoserName.
        if (_resultData.WinnersStatus)
        {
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
        // Any direction other than Left goes to the right slot. A later fighter on the same side
        // overwrites an earlier one, and a side with no fighter stays null.
        for (var i = 0; i < fighters.Length; i++)
        {
            if (fighters[i].GetComponent<FighterDirection>().FirstDirection == DirectionType.Left)
            {
                // The third argument is true only for the fighter whose ID equals the local
                // profile Id.
                _leftPlayerWidgetArg = new PlayerWidgetArg(leftName, fighters[i].Data.CharacterType, fighters[i].ID == Game.Profile.Data.Id, String.Empty);
            }
            else
            {
                _rightPlayerWidgetArg = new PlayerWidgetArg(rightName, fighters[i].Data.CharacterType, fighters[i].ID == Game.Profile.Data.Id, String.Empty);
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

	public bool IsWin
	{
		get
		{
            // False when there is no result data, which the window reads as a loss.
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
		    // Zero without result data, so the window's count-up loop does not run.
		    return _resultData != null ? _resultData.Award : 0f;
		}
	}

	public CurrencyType AwardType
	{
		get
		{
			// Falls back to Gold, which makes the window swap its currency sprites.
			return _resultData != null 
                ? _resultData.AwardType 
                : CurrencyType.Gold;
		}
	}

	public void Home()
	{
		// Loads Main directly, without any other state change.
		Application.LoadLevel("Main");
	}
}
