/*
 * Next-duel notice; the startsIn string is kept as StartsIn and also as the base friend id.
 */
namespace com.VelteRel.Notification.Data.Events {
    
    public class NextDuelNotificationEvent : NotificationEvent {
	    public readonly string StartsIn;
	    
        public NextDuelNotificationEvent (string startsIn) : base(startsIn, NotificationType.nextDuel) {
            StartsIn = startsIn;
        }
        
    }
}
