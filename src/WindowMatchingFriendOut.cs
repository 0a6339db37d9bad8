/*
 * Shows an outgoing friend-duel invitation while waiting for the friend to answer, with the local
 * player in slot 0 and the friend in slot 1. On parameter read it starts an auto-close timer with
 * a timeout of 30 and a fixed message. When the timer expires it calls the argument's Decline. The
 * Decline button does the same by hand, then hides the window and restores the main menu.
 */
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowMatchingFriendOut : NGUIWindow
{
    public List<PlayerWidget> Players;
    public AutoCloseWindowByTimeOutWidgetWidget AutoCloseWindowByTimeOutWidgetWidget;
    
	public WindowMatchingFriendOut()
	{
	}
	
	public IWindowMatchingFriendOutArg Parameter
	{
		get { return (IWindowMatchingFriendOutArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();
		if (Parameter != null)
		{
			Parameter.Hide = Hide;
			Players[0].Parameter = new PlayerWidgetArg(Game.Profile.Data.Nickname, CharactersFactory.SelectedType, true, string.Empty);
			Players[1].Parameter = new PlayerWidgetArg(Game.Friends.Data.GetFriend(Parameter.FriendId).Nickname, CharacterType.None, false, string.Empty);
            this.AutoCloseWindowByTimeOutWidgetWidget.Parameter = new AutoCloseWindowByTimeOutWidgetWidgetArg(30, "Друг занят, попробуйте позже.", Object.FindObjectOfType<MainScreen>(), Parameter.Decline);
        }
    }
    
    public void Decline()
    {
        if (Parameter != null)
        {
            Parameter.Decline();
            Hide();
            Object.FindObjectOfType<MainScreen>().ShowMenu(true);
        }
    }
}
