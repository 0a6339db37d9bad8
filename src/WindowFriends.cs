/*
 * Builds the friends list from the window's argument and keeps it current. Reading the parameter
 * subscribes to the friendship list event, draws the list held now, then asks the server for a new
 * one, whose arrival draws it again. Each friend widget gets OnFriendChanged as a callback, so a
 * change reported by any widget redraws the whole grid. A search result is appended as one more
 * widget until the next redraw. Close unsubscribes from the list event before hiding the window.
 */
using System.Collections.Generic;
using com.VelteRel.Friends.Data;
using UnityEngine;

/// <summary>
/// Friends window: the requests to answer, the approved and the pending friends, and the friend a
/// search finds, each as its widget in the grid. The list is rebuilt whenever a friend changes or
/// the list comes back from the server.
/// </summary>
public class WindowFriends : NGUIWindow
{
    public UIGrid FriendsGrid;
    public UIInput SearchInput;
    public WindowFriendRequestWidget RequestWidgetPref;
    public WindowFriendApprovedWidget ApprovedWidgetPref;
    public WindowPendingFriendWidget PendingWidgetPref;
    public WindowFoundFriendWidget FoundWidgetPref;

    /// <summary>
    /// Every widget created for the grid, so that a redraw can destroy them all before building new
    /// ones.
    /// </summary>
    private readonly List<GameObject> _widgets = new List<GameObject>();

    public IWindowFriendsArg Parameter
    {
        get
        {
            return (IWindowFriendsArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        Game.Friends.OnGotFriendshipList += this.ShowFriends;
        // Drawing before the request shows the list already held locally while the server's reply
        // is still pending.
        this.ShowFriends();
        this.Parameter.GetFriendshipList();
    }

    /// <summary>
    /// Bound to the search button.
    /// </summary>
    public void Search()
    {
        if (this.Parameter != null && this.SearchInput)
        {
            this.Parameter.SearchForFriends(this.SearchInput.value, this.OnFoundFriend);
        }
    }

    /// <summary>
    /// Bound to the close button.
    /// </summary>
    public void Close()
    {
        Game.Friends.OnGotFriendshipList -= this.ShowFriends;
        if (this.Parameter != null)
        {
            this.Parameter.Close();
        }
        Hide();
    }

    private void OnFoundFriend(Friend friend)
    {
        if (friend != null)
        {
            // The found friend is only given a widget, so the next ShowFriends destroys it along
            // with the others.
            this.AddWidget(this.FoundWidgetPref, new WindowFoundFriendWidgetArg(friend, this.Parameter.MainScreen, this.OnFriendChanged, this.OnFriendChanged));
        }
    }

    private void OnFriendChanged(Friend friend)
    {
        this.ShowFriends();
    }

    private void ShowFriends()
    {
        foreach (var widget in this._widgets)
        {
            Destroy(widget);
        }
        this._widgets.Clear();
        // Order in the grid follows these loops: requests waiting for an answer, then approved
        // friends, then pending ones.
        foreach (var friend in this.Parameter.GetFriends(FriendState.waiting))
        {
            this.AddWidget(this.RequestWidgetPref, new WindowFriendRequestWidgetArg(friend, this.Parameter.MainScreen, this.OnFriendChanged, this.OnFriendChanged));
        }
        foreach (var friend in this.Parameter.GetFriends(FriendState.approved))
        {
            this.AddWidget(this.ApprovedWidgetPref, new WindowFriendApprovedWidgetArg(friend, this.Parameter.MainScreen, null, this.OnFriendChanged));
        }
        foreach (var friend in this.Parameter.GetFriends(FriendState.pending))
        {
            this.AddWidget(this.PendingWidgetPref, new WindowPendingFriendWidgetArg(friend, this.Parameter.MainScreen, this.OnFriendChanged));
        }
        if (this.FriendsGrid)
        {
            this.FriendsGrid.Reposition();
        }
    }

    private void AddWidget(HasParameter prefab, IParameter parameter)
    {
        if (!prefab || !this.FriendsGrid)
        {
            return;
        }
        var widget = Instantiate(prefab) as HasParameter;
        // Parenting under the grid with unit scale places the widget in the grid's layout at its
        // normal size.
        widget.transform.parent = this.FriendsGrid.transform;
        widget.transform.localScale = Vector3.one;
        widget.Parameter = parameter;
        this._widgets.Add(widget.gameObject);
    }
}
