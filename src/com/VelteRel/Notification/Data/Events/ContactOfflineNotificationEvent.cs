namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Only the friend id is stored, as the event id.
    /// </summary>
    public class ContactOfflineNotificationEvent : NotificationEvent
    {
        public ContactOfflineNotificationEvent(string friendId)
            : base(friendId, NotificationType.contactOffline)
        {
		
        }
    }
}
