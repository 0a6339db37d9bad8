/*
 * Event for an arena battle that has begun. It carries the battle id and the data for connecting
 * to it, and it also passes the battle id as the base's first argument.
 */
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Notification.Data.Events
{
    public class ArenaStartedNotifacationEvent : NotificationEvent
    {
        public readonly string BattleId;
        public readonly ConnectionData ConnData;

        public ArenaStartedNotifacationEvent(string battleId, ConnectionData connData)
            : base(battleId, NotificationType.arenaStarted)
        {
            BattleId = battleId;
            ConnData = connData;
        }
    }
}
