namespace com.VelteRel.Notification.Data.Events
{
    /// <summary>
    /// Carries the friend id together with the result status of the battle the contact returned
    /// from.
    /// </summary>
    public class ContactReturnedNotificationEvent : NotificationEvent
    {
        public readonly FriendBattleResultStatus Status;

        public ContactReturnedNotificationEvent(string friendId, FriendBattleResultStatus status)
            : base(friendId, NotificationType.contactReturned)
        {
            Status = status;
        }
    }
}
