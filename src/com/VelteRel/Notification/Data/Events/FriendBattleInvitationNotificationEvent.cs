/*
 * Invitation from a friend: the sender id goes to the base friend id and the invitation code to
 * Code.
 */
namespace com.VelteRel.Notification.Data.Events {
    public class FriendBattleInvitationNotificationEvent : NotificationEvent {
        public readonly string      Code;
        
        public FriendBattleInvitationNotificationEvent(string friendId, string code) : base(friendId, NotificationType.friendBattleInvitation) {
            Code = code;
        }
    }
}
