/*
 * Shows an incoming friend-duel invitation, with the inviting friend in slot 0 and the local
 * player in slot 1. The Accept and Decline buttons are passed to the argument before the window
 * closes itself. Neither button does anything when no argument is set.
 */
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;

public class WindowMatchingFriendIn : NGUIWindow
{
    public List<PlayerWidget> Players;
    
	public WindowMatchingFriendIn()
	{
	}
	
	public IWindowMatchingFriendInArg Parameter
	{
		get { return (IWindowMatchingFriendInArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();
		if (Parameter != null)
		{
			Parameter.Hide = Hide;
			// The result of GetFriend is dereferenced, so the friend must be present in the
			// friends data.
			Players[0].Parameter = new PlayerWidgetArg(Game.Friends.Data.GetFriend(Parameter.FriendId).Nickname, CharacterType.None, false, string.Empty);
			Players[1].Parameter = new PlayerWidgetArg(Game.Profile.Data.Nickname, CharactersFactory.SelectedType, true, string.Empty);
		}
	}
	
	public void Accept()
	{
		if (Parameter != null)
		{
			Parameter.Accept();
			Hide();
        }
    }
    
    public void Decline()
    {
        if (Parameter != null)
        {
            Parameter.Decline();
            Hide();
        }
    }
}
