namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Only the friend id is stored, as the event id.
    /// </summary>
    public class ContactOnlineNotificationEvent : NotificationEvent
    {
        public ContactOnlineNotificationEvent(string friendId)
            : base(friendId, NotificationType.contactOnline)
        {
		
        }
    }
}
