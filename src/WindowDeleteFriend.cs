/*
 * Confirmation window for removing a friend. Delete and Cancel each forward to the parameter when
 * one is set, and both hide the window in every case.
 */
using com.VelteRel.Friends.Data;

public class WindowDeleteFriend : NGUIWindow
{
    #region Properties

    public IWindowDeleteFriendArg Parameter
    {
        get
        {
            return (IWindowDeleteFriendArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    #endregion Properties

    #region Methods

    protected override void ReadParameter()
    {
        base.ReadParameter();


    }

    public void Delete()
    {
        if (Parameter != null)
        {
            Parameter.Delete();
        }

        Hide();
    }

    public void Cancel()
    {
        if (Parameter != null)
        {
            Parameter.Cancel();
        }

        Hide();
    }

    #endregion Methods
}
