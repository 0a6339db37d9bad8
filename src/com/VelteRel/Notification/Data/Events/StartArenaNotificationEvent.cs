namespace com.VelteRel.Notification.Data.Events
{
    public class StartArenaNotificationEvent : NotificationEvent
    {
        public readonly int ArenaId;
        public readonly int WeaponGroupId;
        public readonly int Number;

        /// <summary>
        /// The arena id, as text, is passed as the base FriendId.
        /// </summary>
        public StartArenaNotificationEvent(int arenaId, int weaponGroupId, int number)
            : base(arenaId.ToString(), NotificationType.startArenaBattle)
        {
            ArenaId = arenaId;
            WeaponGroupId = weaponGroupId;
            Number = number;
        }
    }
}
