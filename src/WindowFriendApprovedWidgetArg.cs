/*
 * Argument for an approved-friend row. It wraps a Friend, always reports the approved state, and
 * turns the row's actions into windows. Remove opens a delete-confirmation window with
 * RemoveFromFriends as its callback, so the caller's remove callback is reached only through that
 * window.
 */
using com.VelteRel.Friends.Data;
using UnityEngine;

public class WindowFriendApprovedWidgetArg : IWindowFriendApprovedWidgetArg, IWindowFriendWidgetArg, IParameter
{
    readonly private com.VelteRel.Friends.Data.Friend _friend;
    /// <summary>
    /// Both delegate types take the wrapped friend.
    /// </summary>
    public delegate void PlayCallback(com.VelteRel.Friends.Data.Friend friend);
    public delegate void RemoveCallback(com.VelteRel.Friends.Data.Friend friend);
    readonly private PlayCallback _playCallback;
    readonly private RemoveCallback _removeCallback;

    private readonly MainScreen _mainScreen;

    public WindowFriendApprovedWidgetArg(Friend friend, MainScreen mainScreen, PlayCallback playCallback, RemoveCallback removeCallback)
    {
        _friend = friend;
        _mainScreen = mainScreen;
        this._playCallback = playCallback;
        this._removeCallback = removeCallback;
    }

    public string Id
    {
        get { return _friend.Id; }
    }

    public string Nickname
    {
        get { return _friend.Nickname; }
    }

    public FriendState State
    {
        // Fixed to approved, whatever the friend data's own state is.
        get { return FriendState.approved; }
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
    /// Given to the delete window as its callback. With a null remove callback it does nothing.
    /// </summary>
    private void RemoveFromFriends()
    {
        if (this._removeCallback != null)
        {
            this._removeCallback.Invoke(_friend);
        }
    }

    /// <summary>
    /// Invites this friend to a battle: the invitation window's argument sends the invitation.
    /// </summary>
    public void Play()
    {
        WindowsManager.ShowWindow<WindowMatchingFriendOut>(new WindowMatchingFriendOutArg(_friend.Id, _mainScreen));
    }

    public void Remove()
    {
        WindowsManager.ShowWindow<WindowDeleteFriend>(new WindowDeleteFriendArg(_friend, RemoveFromFriends), 0);
    }
}
