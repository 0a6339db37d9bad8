/*
 * Holds the state of one friend-duel bet negotiation and turns UI actions into matching calls
 * keyed by the invitation code. The readiness and bidding flags and the bet are read from the
 * bidding state on every access; each is false or 0 when that state is null. Check latches once
 * both sides are ready, copies the agreed bid into the gold bet config and enters matching. The
 * start event then hides the window, sets up the battle connection and loads the map.
 */
using System;
using com.VelteRel;
using com.VelteRel.Matching.Data;
using BiddingState = com.VelteRel.Matching.Web.InviteFriendSync.BiddingData;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class WindowMatchingBetArg : IWindowMatchingBetArg, IBiddingArg
{
    MainScreen _mainScreen;
	string _opponentId;
    string _code;
	bool _isInvited;
	BiddingState _biddingState;
    Action<int> _onChangedBet;
	int _minBet;
    readonly com.VelteRel.Configuration.Data.BetForDuels _bet;
    bool _isMatching = false;

	public WindowMatchingBetArg(string friendId,
	                            string code,
	                            bool isInvited,
	                            BiddingState biddingState,
	                            MainScreen mainScreen)
	{
		_mainScreen = mainScreen;
		_code = code;
		_isInvited = isInvited;
		_biddingState = biddingState;
		_opponentId = friendId;
        // This is the gold custom bet object; Check overwrites its Value with the agreed bid.
        _bet = Game.Configurations.Data.Bets.GetCustomBet(CurrencyType.Gold);
		// Constructing this argument also hides the main menu and switches the game mode.
		_mainScreen.ShowMenu(false);
		GameController.Mode = GameMode.CreateNewMatching;
	}

    public event Action<int> OnChangedBet
    {
        add { _onChangedBet += value; }
        remove { _onChangedBet -= value; }
    }

    public void SetMinBet(int minBet)
    {
        _minBet = minBet;
    }

    public void ApproveBet()
    {
        Game.Matching.ApproveBet(_code, Bet);
    }

    public void DisproveBet()
    {
        Game.Matching.DisproveBet(_code, _biddingState.Bid);
    }

    public void OfferOtherBet()
    {
        // Subscribing before OfferBid means the handler is already in place if the event fires
        // during the call. The handler removes itself on the first event.
        Game.Matching.OnOfferBid += OnOfferBidHandler;
        Game.Matching.OfferBid(_code);
    }

    void OnOfferBidHandler()
    {
        Game.Matching.OnOfferBid -= OnOfferBidHandler;
        // This raises the current bid by one; for example, a Bet of 50 becomes a bid of 51.
        Game.Matching.SetBid(_code, Bet + 1);
    }

    public void SetBid(int betValue)
    {
        Game.Matching.SetBid(_code, betValue);
    }

    public bool Check()
    {
        // _isMatching latches, so later polls return false and EnterMatching is sent only once.
        if (IsMeReady && IsOppReady && !_isMatching)
        {
            _isMatching = true;
            _bet.Value = _biddingState.Bid;
            Game.Matching.OnStarted += OnStartedHandler;
            Game.Matching.EnterMatching("2", _bet, _code);
            return true;
        }
        else
            return false;
    }
	
	private void OnStartedHandler()
	{
        //Hide Windows
        WindowsManager.HideCurrent();
        // Because this handler is one-shot, a later start event will not run it again.
        Game.Matching.OnStarted -= OnStartedHandler;

        var li = Game.Matching.Data.ConnectionInfo;
        com.VelteRel.BattleServer.BCManager.Init(li.BattleId, li.Host, li.Port);
        Application.LoadLevel(ParseMapParameter(li.Map));
	}

	private string ParseMapParameter(string map)
	{
		return map;
	}

	#region IWindowMatchingBetArg implementation

    public string OpponentId
    {
        get { return _opponentId; }
    }

    public int Bet
    {
        get { return _biddingState != null ? _biddingState.Bid : 0; }
    }
    
    public Action Hide
	{
		get;
		set;
	}
	
	public bool IsBidding
	{
		get { return _biddingState != null && _biddingState.Bidding; }
    }

    public bool IsMeReady
    {
        get { return _biddingState != null && _biddingState.Ready; }
    }

    public bool IsOppReady
    {
        get { return _biddingState != null && _biddingState.OppReady; }
    }
	
	public bool IsInvited
	{
		get { return _isInvited; }
	}
	
	#endregion
}
