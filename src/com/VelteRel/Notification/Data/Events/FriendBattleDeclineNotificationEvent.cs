/*
 * Decline notice for a friend battle, keyed by invitation code; its base friend id is fixed to
 * none.
 */
namespace com.VelteRel.Notification.Data.Events {
    public class FriendBattleDeclineNotificationEvent : NotificationEvent {
        public readonly string      Code;
        
        public FriendBattleDeclineNotificationEvent (string code) : base("none", NotificationType.friendBattleDecline) {
            Code = code;
        }
    }
}
