/*
 * Starts an outgoing friend invitation as soon as it is constructed: it hides the main menu, sets
 * the matching mode, installs a debugger and sends the invite. The invitation code arrives later
 * through a one-shot event, and Decline sends that code back.
 */
using System;
using com.VelteRel;
using com.VelteRel.Configuration;
using com.VelteRel.Debug;
using com.VelteRel.Matching;
using com.VelteRel.Matching.Data;
using UnityEngine;

public class WindowMatchingFriendOutArg : IWindowMatchingFriendOutArg
{
	private readonly MainScreen _mainScreen;
	private string _code;
	private readonly string _friendId;

	public WindowMatchingFriendOutArg (string friendId, MainScreen mainScreen)
	{
		_mainScreen = mainScreen;
		_mainScreen.ShowMenu (false);
		GameController.Mode = GameMode.CreateNewMatching;
		
		DebugManager.SetDebuger (new UDebuger ());
		
		_friendId = friendId;
		// The handler is subscribed before InviteFriend, so a code raised during that call is not
		// missed.
		Game.Matching.OnGotInvitationCode += OnGotInvitationCodeHandler;
		Game.Matching.InviteFriend (friendId, "2", Game.Configurations.Data.Bets.Get ("1"), 2, 20);
	}

    void OnGotInvitationCodeHandler(string code)
    {
        Game.Matching.OnGotInvitationCode -= OnGotInvitationCodeHandler;
        // _code stays null until this runs, so a Decline sent before then carries a null code.
        _code = code;
    }

    #region IWindowMatchingOutInArg implementation

    public void Decline()
    {
        Game.Matching.Decline(_code, "2", Game.Configurations.Data.Bets.Get("1"));
    }

    public string FriendId
    {
        get
        {
            return _friendId;
        }
    }

    public System.Action Hide
    {
        get;
        set;
    }

    #endregion
}
