/*
 * Announces a started duel with its ConnectionData; the battle id is stored as BattleId and is
 * also passed as the base friend id.
 */
using com.VelteRel.Matching.Data;
namespace com.VelteRel.Notification.Data.Events {
    public class DuelStartedNotificationEvent : NotificationEvent {
        
        public readonly string          BattleId;
        public readonly ConnectionData  ConnData;
        
        public DuelStartedNotificationEvent (string battleId, ConnectionData connData) : base(battleId, NotificationType.duelStarted) {
            BattleId = battleId;
            ConnData = connData;
        }
    }
}
