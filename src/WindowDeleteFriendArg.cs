/*
 * Holds the friend to remove and an optional callback. Delete asks the friends service to end the
 * friendship by the friend's id and then runs the callback if one was given; Cancel does nothing.
 */
using com.VelteRel.Friends.Data;

public class WindowDeleteFriendArg : IWindowDeleteFriendArg, IParameter
{
    #region Delegates

    public delegate void RemoveCallback();

    #endregion Delegates

    #region Properties

    public Friend Friend
    {
        get
        {
            return _friend;
        }
    }

    #endregion Properties

    #region Constructors
    
    public WindowDeleteFriendArg(Friend friend, RemoveCallback removeCallback)
    {
        _friend = friend;
        _removeCallback = removeCallback;
    }

    #endregion Constructors

    #region Methods
    
    public void Delete()
    {
        Game.Friends.RemoveFriendship(_friend.Id);

        // The callback runs right after RemoveFriendship returns; a null callback is skipped.
        if (_removeCallback != null)
        {
            _removeCallback();
        }
    }

    public void Cancel()
    {
    }

    #endregion Methods

    #region Fields
    private readonly Friend _friend;
    private readonly RemoveCallback _removeCallback;

    #endregion Fields
}
