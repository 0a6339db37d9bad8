/*
 * Argument for a friend-search result row: it exposes the wrapped Friend's id, nickname, state and
 * availability, and forwards the add and remove actions. Add asks the friends service to create a
 * friendship and calls the add callback once a created friendship is reported. Remove only calls
 * the remove callback, with no service request.
 */
using com.VelteRel.Friends.Data;
using UnityEngine;
using Friend = com.VelteRel.Friends.Data.Friend;

public class WindowFoundFriendWidgetArg : IWindowFoundFriendWidgetArg, IWindowFriendWidgetArg, IParameter
{
    readonly private com.VelteRel.Friends.Data.Friend _friend;
    readonly private AddCallback _addCallback;
    readonly private RemoveCallback _removeCallback;
    readonly private MainScreen _mainScreen;

    public WindowFoundFriendWidgetArg(com.VelteRel.Friends.Data.Friend friend, MainScreen mainScreen, AddCallback addCallback, RemoveCallback removeCallback)
    {
        this._friend = friend;
        this._addCallback = addCallback;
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

    /// <summary>
    /// Read from the friend data, unlike the approved and pending arguments, which return a fixed
    /// state.
    /// </summary>
    public FriendState State
    {
        get { return this._friend.State; }
    }

    public MainScreen MainScreen
    {
        get { return this._mainScreen; }
    }

    public com.VelteRel.FriendAvailabilityStatus AvailabilityStatus
    {
        get { return this._friend.AvailabilityStatus; }
    }

    public void Add()
    {
        // Subscribing before the request means an event raised during CreateFriendship is not
        // missed.
        Game.Friends.OnCreatedFriendship += OnCreatedFriendshipHandler;
        Game.Friends.CreateFriendship(_friend.Id);
    }

    private void OnCreatedFriendshipHandler(com.VelteRel.Friends.Data.Friend friend)
    {
        Debug.Log("OnCreatedFriendshipHandler");
        // Detaches on the first OnCreatedFriendship event, whatever friend it carries. It reports
        // the stored friend, not the event's argument.
        Game.Friends.OnCreatedFriendship -= OnCreatedFriendshipHandler;
        if (this._addCallback != null)
        {
            this._addCallback.Invoke(this._friend);
        }
    }

    public void Remove()
    {
        // Either callback may be null, and then the matching action only does its other work or
        // nothing.
        if (this._removeCallback != null)
        {
            this._removeCallback.Invoke(this._friend);
        }
    }

    public delegate void AddCallback(com.VelteRel.Friends.Data.Friend friend);

    public delegate void RemoveCallback(com.VelteRel.Friends.Data.Friend friend);
}
