namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// The friend id becomes the base event id, and the nickname is stored alongside it.
    /// </summary>
    public class FriendInviteNotificationEvent : NotificationEvent
    {
        public readonly string FriendNickname;

        public FriendInviteNotificationEvent(string friendId, string friendNickname)
            : base(friendId, NotificationType.friendInvite)
        {
            FriendNickname = friendNickname;
        }
    }
}
