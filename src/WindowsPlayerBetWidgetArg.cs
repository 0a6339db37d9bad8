/*
 * Local-player argument for a bet widget. Flags come from the shared bidding argument, the name
 * and character come from the local profile, and the approve button is always enabled. ApproveBet
 * toggles between the approve and disprove callbacks supplied by the bet window.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowsPlayerBetWidgetArg : IWindowsPlayerBetWidgetArg
{
    IBiddingArg _biddingArg;
    Action _onApproveBet;
    Action _onDisproveBet;
    string _zombieHeadIconName;
    
	public WindowsPlayerBetWidgetArg(IBiddingArg biddingArg, Action onApproveBet, Action onDisproveBet)
	{
		_onApproveBet = onApproveBet;
		_onDisproveBet = onDisproveBet;
        _biddingArg = biddingArg;
    }

    #region IWindowsPlayerBetWidgetArg implementation
    
    public void ApproveBet()
    {
        // When ready, a press withdraws approval by calling the disprove callback; when not ready,
        // it calls approve. If the needed callback is missing, the press does nothing.
        if (IsReady)
        {
            if (_onDisproveBet != null)
                _onDisproveBet();
        }
        else if (_onApproveBet != null)
            _onApproveBet();
    }

    public bool IsReady
    {
        get
        {
            return _biddingArg.IsMeReady;
        }
    }

    public bool IsOppReady
    {
        get
        {
            return _biddingArg.IsOppReady;
        }
    }

    public bool IsBidding
    {
        get
        {
            return _biddingArg.IsBidding;
        }
    }

    public bool IsButtonEnabled
    {
        get
        {
            return true;
        }
    }

    public string UserName
    {
        get
        {
            return Game.Profile.Data.Nickname;
        }
    }

    public CharacterType CharacterType
    {
        get
        {
            return CharactersFactory.SelectedType;
        }
    }

    public string ZombieHeadIconName
    {
        get;
        private set;
    }
    #endregion
}
