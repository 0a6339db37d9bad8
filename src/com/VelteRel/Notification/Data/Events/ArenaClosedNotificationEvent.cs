namespace com.VelteRel.Notification.Data.Events
{
    public class ArenaClosedNotificationEvent : NotificationEvent
    {
        public readonly int ArenaId;

        /// <summary>
        /// The arena id, as text, is passed as the base FriendId.
        /// </summary>
        public ArenaClosedNotificationEvent(int arenaId)
            : base(arenaId.ToString(), NotificationType.arenaClosed)
        {
            ArenaId = arenaId;
        }
    }
}
