/*
 * Reminder that a duel is due, carrying the user name, time left and bet id as raw strings. The
 * duel id is stored both here and as the base friend id.
 */
namespace com.VelteRel.Notification.Data.Events {
    
    public class TimeForDuelNotificationEvent : NotificationEvent {
        
        public readonly string          Code;
        public readonly string          DuelId;
        public readonly string          UserName;
        public readonly string          TimeLeft;
        public readonly string          BetId;
        
        public TimeForDuelNotificationEvent (string duelId, string code, string userName, string timeLeft, string betId) : base(duelId, NotificationType.timeForDuel) {
            DuelId = duelId;
            UserName = userName;
            TimeLeft = timeLeft;
            BetId = betId;
        }
    }
}
