/*
 * Row widget for an approved friend. ReadParameter shows the nickname once, and FixedUpdate
 * restyles the row from the friend's availability. Play and delete clicks go to the argument,
 * which for WindowFriendApprovedWidgetArg opens the invitation or delete-confirmation window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindowFriendApprovedWidget : NGUIWindowWidget
{
    public UILabel NicknameLabel;
    public UILabel PlayButtonLabel;
    public UIButton PlayButton;
    public UILabel AvaliableStatusLabel;
    public UISprite Background;
    public UIButton DeleteFriendButton;

    #region Parameter

    public new IWindowFriendApprovedWidgetArg Parameter
    {
        get { return (IWindowFriendApprovedWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    #endregion

    /// <summary>
    /// Reads Parameter without a null check, so a parameter must be set before this runs. The click
    /// handlers below skip a missing one.
    /// </summary>
    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (this.NicknameLabel)
        {
            this.NicknameLabel.text = Parameter.Nickname;
        }
    }

    public void Play()
    {
        if (Parameter != null)
        {
            Parameter.Play();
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

    /// <summary>
    /// Also needs Parameter to be set, since it dereferences it directly.
    /// </summary>
    public com.VelteRel.FriendAvailabilityStatus GetFriendsStatus()
    {
        return Parameter.AvailabilityStatus;
    }

    /// <summary>
    /// Runs on Unity's fixed physics step rather than every rendered frame.
    /// </summary>
    private void FixedUpdate()
    {
        if (Parameter != null)
        {
            if (PlayButton)
            {
                // The play button shows only for Online; InBattle and Offline hide it.
                this.PlayButton.gameObject.SetActive(Parameter.AvailabilityStatus == com.VelteRel.FriendAvailabilityStatus.Online);
            }
            if (Background)
            {
                // Only Offline switches to the inactive background and the disabled close sprite,
                // so InBattle keeps the active look.
                this.Background.spriteName = Parameter.AvailabilityStatus == com.VelteRel.FriendAvailabilityStatus.Offline ? "friend background deactive" : "friend background active";
            }
			
            if (DeleteFriendButton)
            {
                this.DeleteFriendButton.normalSprite = Parameter.AvailabilityStatus == com.VelteRel.FriendAvailabilityStatus.Offline ? "Close_disable" : "Close_Active";
            }
            if (this.AvaliableStatusLabel)
            {
                // The switch's default branch always replaces this initial text.
                string textValue = "PLAY";
                switch (Parameter.AvailabilityStatus)
                {
                    case com.VelteRel.FriendAvailabilityStatus.InBattle:
                        textValue = "IN BATTLE";
                        break;
                    case com.VelteRel.FriendAvailabilityStatus.Offline:
                        textValue = "OFFLINE";
                        break;
                    default:
                        textValue = "ONLINE";
                        break;
                }
                this.AvaliableStatusLabel.text = textValue;
                // The label shows only for InBattle and Offline. ONLINE from the default branch is
                // set but hidden, and online friends get the play button instead.
                this.AvaliableStatusLabel.gameObject.SetActive(Parameter.AvailabilityStatus == com.VelteRel.FriendAvailabilityStatus.InBattle || Parameter.AvailabilityStatus == com.VelteRel.FriendAvailabilityStatus.Offline);
            }
        }
    }
}
