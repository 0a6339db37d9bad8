/*
 * Row widget for an incoming friend request that shows the nickname and forwards Accept and
 * Decline clicks to its argument.
 */
using UnityEngine;

public class WindowFriendRequestWidget : NGUIWindowWidget
{
    public UILabel NicknameLabel;

    #region Parameter

    public new IWindowFriendRequestWidgetArg Parameter
    {
        get { return (IWindowFriendRequestWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    #endregion

    protected override void ReadParameter()
    {
        // Reads Parameter without a null check, so a parameter must be set before this runs.
        // Accept and Decline skip a missing one.
        base.ReadParameter();
        if (this.NicknameLabel)
        {
            this.NicknameLabel.text = Parameter.Nickname;
        }
    }

    public void Accept()
    {
        if (Parameter != null)
        {
            Parameter.Accept();
        }
    }

    public void Decline()
    {
        if (Parameter != null)
        {
            Parameter.Decline();
        }
    }

    private void Start()
    {

    }

    private void Update()
    {

    }
}
