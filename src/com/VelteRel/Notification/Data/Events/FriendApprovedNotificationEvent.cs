namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Only the friend id is stored, as the event id.
    /// </summary>
    public class FriendApprovedNotificationEvent : NotificationEvent
    {
        public FriendApprovedNotificationEvent(string friendId)
            : base(friendId, NotificationType.friendApproved)
        {
		
        }
    }
}
