/*
 * Expiry notification for a duel request; the duel id fills both DuelId and the base friend id.
 */
namespace com.VelteRel.Notification.Data.Events {
    
    public class DuelRequestExpiredNotificationEvent : NotificationEvent {
        
        public readonly string         DuelId;
        
        public DuelRequestExpiredNotificationEvent (string duelId) : base(duelId, NotificationType.duelRequestExpired) {
            DuelId = duelId;
        }
    }
}
