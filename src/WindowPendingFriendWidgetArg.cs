/*
 * Argument for a pending-friend row. It wraps a Friend, always reports the pending state, and on
 * Remove cancels the friendship through the friends service before telling the caller.
 */
using UnityEngine;
using com.VelteRel.Friends.Data;
using Friend = com.VelteRel.Friends.Data.Friend;

public class WindowPendingFriendWidgetArg : IWindowFriendWidgetArg, IWindowPendingFriendWidgetArg, IParameter
{
    readonly private com.VelteRel.Friends.Data.Friend _friend;
    /// <summary>
    /// Receives the wrapped friend, so the caller can drop that friend's row.
    /// </summary>
    public delegate void RemoveCallback(com.VelteRel.Friends.Data.Friend friend);
    readonly private RemoveCallback _removeCallback;
    readonly private MainScreen _mainScreen;

    public WindowPendingFriendWidgetArg(com.VelteRel.Friends.Data.Friend friend, MainScreen mainScreen, RemoveCallback removeCallback)
    {
        this._friend = friend;
        this._removeCallback = removeCallback;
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

    public FriendState State
    {
        get { return FriendState.pending; }
    }

    public com.VelteRel.FriendAvailabilityStatus AvailabilityStatus
    {
        get { return this._friend.AvailabilityStatus; }
    }

    public MainScreen MainScreen
    {
        get { return this._mainScreen; }
    }

    public void Remove()
    {
        // The callback runs right after this request call, and no completion event is awaited
        // here.
        Game.Friends.RemoveFriendship(this._friend.Id);
        if (this._removeCallback != null)
        {
            this._removeCallback.Invoke(this._friend);
        }
    }
}
