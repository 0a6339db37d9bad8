using com.VelteRel.Notification.Data.Events;
using com.VelteRel.Notification.Handler;

/// <summary>
/// Last link of the game's notification handler chain: an invitation to a friend battle opens the
/// invited player's window, while the main screen is up.
/// </summary>
public class NEFriendBattleInvitationHandler : NotificationEventHandlerCore
{
    public override void Handle(INotificationEvent notificationEvent)
    {
        var invitation = notificationEvent as FriendBattleInvitationNotificationEvent;
        if (invitation != null && MainScreen.I != null)
        {
            WindowsManager.ShowWindow<WindowMatchingFriendIn>(new WindowMatchingFriendInArg(invitation.FriendId, invitation.Code, MainScreen.I));
        }
    }
}
