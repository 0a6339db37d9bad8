namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Only the friend id is stored, as the event id.
    /// </summary>
    public class FriendRejectedNotificationEvent : NotificationEvent
    {
        public FriendRejectedNotificationEvent(string friendId)
            : base(friendId, NotificationType.friendRejected)
        {
		
        }
    }
}
