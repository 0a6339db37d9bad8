namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Only the friend id is stored, as the event id.
    /// </summary>
    public class ContactInBattleNotificationEvent : NotificationEvent
    {
        public ContactInBattleNotificationEvent(string friendId)
            :base(friendId, NotificationType.contactInBattle)
        {
		
        }
    }
}
