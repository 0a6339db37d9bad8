using System;
using com.VelteRel.Friends.Data;

/// <summary>
/// Friends screen argument over Game.Friends. Creating it hides the main menu and Close shows it
/// again.
/// </summary>
public class WindowFriendsArg : IWindowFriendsArg
{
    private readonly MainScreen _mainScreen;
    private Action<Friend> _foundCallback;

    public WindowFriendsArg(MainScreen mainScreen)
    {
        this._mainScreen = mainScreen;
        this._mainScreen.ShowMenu(false);
    }

    public MainScreen MainScreen
    {
        get
        {
            return this._mainScreen;
        }
    }

    public void GetFriendshipList()
    {
        Game.Friends.GetFriendshipList();
    }

    /// <summary>
    /// The handler is removed on the first found event, which carries null when nobody was found.
    /// </summary>
    public void SearchForFriends(string username, Action<Friend> callback)
    {
        this._foundCallback = callback;
        Game.Friends.OnFoundFriend += this.OnFoundFriendHandler;
        Game.Friends.SearchForFriends(username);
    }

    public Friend[] GetFriends(FriendState state)
    {
        return Game.Friends.Data.GetFriends(state);
    }

    public void Close()
    {
        this._mainScreen.ShowMenu(true);
    }

    private void OnFoundFriendHandler(Friend friend)
    {
        Game.Friends.OnFoundFriend -= this.OnFoundFriendHandler;
        if (this._foundCallback != null)
        {
            this._foundCallback(friend);
        }
    }
}
