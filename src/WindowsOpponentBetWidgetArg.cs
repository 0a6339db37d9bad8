/*
 * Opponent-side argument for a bet widget. Readiness and bidding flags come from the shared
 * bidding argument. The nickname comes from the friend looked up once at construction, with "None"
 * when the lookup returns null. IsButtonEnabled is always false, which sends the widget into its
 * disabled-button branch.
 */
using com.VelteRel;
using com.VelteRel.Friends.Data;
using com.VelteRel.Games.TribalFight;

public class WindowsOpponentBetWidgetArg : IWindowsPlayerBetWidgetArg
{
    IBiddingArg _biddingArg;
    readonly Friend _opponent;

	public WindowsOpponentBetWidgetArg(string opponentId, IBiddingArg biddingArg)
	{
        _biddingArg = biddingArg;
        _opponent = Game.Friends.Data.GetFriend(opponentId);
	}

    #region IWindowsPlayerBetWidgetArg implementation

    public void ApproveBet()
    {

    }

    public bool IsReady
    {
        get
        {
            // This mirrors the local player's flag. The widget's disabled-button branch reads only
            // IsOppReady, so this value is not used by the widget's logic.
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
            return false;
        }
    }
    
    public string UserName
    {
        get
        {
            return _opponent != null ? _opponent.Nickname : "None";
        }
    }
    
    public CharacterType CharacterType
    {
        get
        {
            return CharacterType.None;
        }
    }

    public string ZombieHeadIconName
    {
        get;
        private set;
    }

    #endregion
}
