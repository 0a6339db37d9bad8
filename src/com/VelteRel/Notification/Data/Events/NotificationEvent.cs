/*
 * Base for every notification event. It holds the friend id and the notification type, and only
 * code in this assembly can reassign the type.
 */
using System;
namespace com.VelteRel.Notification.Data.Events {
    
    public class NotificationEvent : INotificationEvent {
        public NotificationType        Type {
            get;
            internal set;
        }
	    
        public readonly string       FriendId;
        
        public NotificationEvent (string friendId, NotificationType type) {
            FriendId = friendId;
            Type = type;
        }
    }
}
