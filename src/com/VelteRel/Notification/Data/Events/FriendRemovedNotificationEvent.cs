namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Only the friend id is stored, as the event id.
    /// </summary>
    public class FriendRemovedNotificationEvent : NotificationEvent
    {
        public FriendRemovedNotificationEvent(string friendId)
            : base(friendId, NotificationType.friendRemoved)
        {
		
        }
    }
}
