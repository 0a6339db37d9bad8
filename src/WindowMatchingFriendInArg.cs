/*
 * Backs the incoming-invitation window. Construction hides the main menu and sets the matching
 * mode. Accept asks the server to accept and waits for the accept event; Decline sends the refusal
 * and restores the menu. On the accept event it opens the bet window for the same code and friend,
 * then hides the invitation window.
 */
using System;
using com.VelteRel;
using com.VelteRel.Configuration;
using com.VelteRel.Debug;
using com.VelteRel.Matching;
using com.VelteRel.Matching.Data;

public class WindowMatchingFriendInArg : IWindowMatchingFriendInArg
{
	private readonly MainScreen _mainScreen;
	private readonly string _code;
	private readonly string _friendId;
	
	public WindowMatchingFriendInArg(string friendId, string code, MainScreen mainScreen)
	{
		_mainScreen = mainScreen;
		_code = code;
		_friendId = friendId;
		_mainScreen.ShowMenu(false);
        GameController.Mode = GameMode.CreateNewMatching;
    }

	#region IWindowMatchingOutInArg implementation
	
	public void Accept()
	{
		// Accepts with the same mode and bet id that Decline sends; the handler opens the bet window.
		Game.Matching.OnAccept += OnAcceptHandler;
		Game.Matching.Accept(_code, "2", Game.Configurations.Data.Bets.Get("1"), 2, 20);
	}
	
	public void Decline()
	{
		Game.Matching.Decline(_code, "2", Game.Configurations.Data.Bets.Get("1"));
		_mainScreen.ShowMenu(true);
		// Hide is assigned only when the window reads this argument, so it may still be null here.
		if (Hide != null)
		{
			Hide();
		}
	}
	
	public string FriendId
	{
		get
		{
			return _friendId;
		}
	}
	
	#endregion
	
	void OnAcceptHandler()
	{
		Game.Matching.OnAccept -= OnAcceptHandler;
		// Passing isInvited as false puts the local player in slot 1 of the bet window.
		WindowsManager.ShowWindow<WindowMatchingBet>(new WindowMatchingBetArg(_friendId, _code, false, Game.Matching.Data.BiddingState, _mainScreen));
		UnityEngine.Debug.Log("WindowMatchingFriendInArg Hide");
		WindowsManager.HideWindow<WindowMatchingFriendIn>();
	}
	
	#region IWindow implementation

	public System.Action Hide
	{
		get;
		set;
	}

	#endregion
}
