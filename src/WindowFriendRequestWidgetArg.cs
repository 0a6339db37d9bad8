/*
 * Wraps a friend who sent a friendship request, giving a request widget that friend's data and
 * turning accept and decline into server friendship calls followed by an optional owner callback.
 * Accept approves the friendship and Decline removes it; each callback receives the wrapped
 * friend.
 */
using UnityEngine;
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends;
using Friend = com.VelteRel.Friends.Data.Friend;

public class WindowFriendRequestWidgetArg : IWindowFriendRequestWidgetArg, IWindowFriendWidgetArg, IParameter
{
    readonly private com.VelteRel.Friends.Data.Friend _friend;
    /// <summary>
    /// Unlike the friend and screen fields, the callback fields are not readonly, though only the
    /// constructor assigns them.
    /// </summary>
    private AcceptCallback _acceptCallback;
    private DeclineCallback _declineCallback;
    private readonly MainScreen _mainScreen;

    public WindowFriendRequestWidgetArg(Friend friend, MainScreen mainScreen, AcceptCallback acceptCallback, DeclineCallback declineCallback)
    {
        this._friend = friend;
        this._acceptCallback = acceptCallback;
        this._declineCallback = declineCallback;
        this._mainScreen = mainScreen;
    }

    public string Id
    {
        get { return this._friend.Id; }
    }

    public string Nickname
    {
        get { return this._friend.Nickname; }
    }

    /// <summary>
    /// Unlike the approved and pending arguments, State passes through the friend's stored state.
    /// </summary>
    public FriendState State
    {
        get { return this._friend.State; }
    }

    public com.VelteRel.FriendAvailabilityStatus AvailabilityStatus
    {
        get { return this._friend.AvailabilityStatus; }
    }

    public MainScreen MainScreen
    {
        get { return this._mainScreen; }
    }

    /// <summary>
    /// The server request is sent and the callback runs at once, without waiting for a reply; the
    /// same holds for Decline.
    /// </summary>
    public void Accept()
    {
        Game.Friends.ApproveFriendship(this._friend.Id);
        // Either callback may be null; then only the server request is made.
        if (this._acceptCallback != null)
        {
            this._acceptCallback.Invoke(this._friend);
        }
    }

    public void Decline()
    {
        // Declining sends the same removal request that cancelling a pending friend sends.
        Game.Friends.RemoveFriendship(this._friend.Id);
        if (this._declineCallback != null)
        {
            this._declineCallback.Invoke(this._friend);
        }
     }
}
