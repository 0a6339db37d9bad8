/*
 * Fixed-value argument for the matching player widget. It always reports the local player, with
 * the name "Test User", a bet of 10 and a bot-emulation status. The widget therefore shows that
 * name, "10" and the head sprite.
 */
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Matching;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Matching.Data;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Debug;


public class WindowsMatchingPlayerWidgetArg : IWindowsMatchingPlayerWidgetArg
{
	public WindowsMatchingPlayerWidgetArg()
	{
	}

    #region IWindowsMatchingPlayerWidgetArg implementation

    public void IsFindedOpponent()
    {
      
    }

    public MatchingStatus Status
    {
        get { return MatchingStatus.StartEmulationBot; }
    }

    public string UserName
    {
        get { return "Test User"; }
    }

    public int Bet
    {
        get { return 10; }
    }

    public bool IsMine
    {
        get { return true; }
    }

    #endregion
}
