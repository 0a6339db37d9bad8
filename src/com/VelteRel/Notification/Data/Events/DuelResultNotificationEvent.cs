/*
 * Duel result notification whose duel id also serves as the base friend id. It holds the outcome
 * flag, bet id, winner value, cancel flag and scheduled time as given.
 */
namespace com.VelteRel.Notification.Data.Events {
    public class DuelResultNotificationEvent : NotificationEvent {        
        public readonly string      Code;
        public readonly string      DuelId;
        public readonly bool        Result;
        public readonly string      BetId;
        public readonly int         WinnerValue;        
        public readonly bool        Cancel;
        public readonly string      ScheduledAt;
        
        /// <summary>
        /// Values are stored as passed with no checks, and ScheduledAt stays a raw string.
        /// </summary>
        public DuelResultNotificationEvent (string duelId, string code, bool result, string betId, int winnerValue, bool cancel, string scheduledAt) : base(duelId, NotificationType.duelResult) {
            DuelId = duelId;
            Result = result;
            BetId = betId;
            WinnerValue = winnerValue;
            Cancel = cancel;
            ScheduledAt = scheduledAt;
        }
    }
}
