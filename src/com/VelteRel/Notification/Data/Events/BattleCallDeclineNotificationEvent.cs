/*
 * Notification carrying the declined call's code; its base friend id is always the literal none.
 */
namespace com.VelteRel.Notification.Data.Events {
    public class BattleCallDeclineNotificationEvent : NotificationEvent {
        public readonly string      Code;
        
        public BattleCallDeclineNotificationEvent (string code) : base("none", NotificationType.battleCallDecline) {
            Code = code;
        }
    }
}
