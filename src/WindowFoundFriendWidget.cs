/*
 * Shows a found player's nickname and forwards the widget's add and remove buttons to its
 * argument, which does the actual friendship work. Each button handler does nothing while no
 * argument is set.
 */
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel.Friends.Data;
using Friend = com.VelteRel.Friends.Data.Friend;

public class WindowFoundFriendWidget : NGUIWindowWidget
{
    public UILabel NicknameLabel;

    #region Parameter

    /// <summary>
    /// Re-types the base widget's Parameter; the getter casts, so a set argument of another type
    /// throws InvalidCastException when read.
    /// </summary>
    public new IWindowFoundFriendWidgetArg Parameter
    {
        get { return (IWindowFoundFriendWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    #endregion

    /// <summary>
    /// Parameter is used without a null check here, unlike the button handlers.
    /// </summary>
    protected override void ReadParameter()
    {
        base.ReadParameter();
        // Unity treats an unassigned or destroyed label as false, so the nickname is written only
        // when a label exists.
        if (this.NicknameLabel)
        {
            this.NicknameLabel.text = Parameter.Nickname;
        }
    }

    public void Add()
    {
        if (Parameter != null)
        {
            Parameter.Add();
        }
    }

    public void Remove()
    {
        if (Parameter != null)
        {
            Parameter.Remove();
        }
    }

    private void Start()
    {

    }

    private void Update()
    {
    }
}
