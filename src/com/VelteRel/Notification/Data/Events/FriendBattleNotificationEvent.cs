/*
 * Friend-battle update holding the invitation code and the BiddingData passed in as State, with
 * the friend id kept by the base class.
 */
using com.VelteRel.Matching.Web.InviteFriendSync;
namespace com.VelteRel.Notification.Data.Events {
    public class FriendBattleNotificationEvent : NotificationEvent {
        public readonly string      Code;
        public readonly BiddingData State;
        
        public FriendBattleNotificationEvent (string friendId, string code, BiddingData state) : base(friendId, NotificationType.friendBattleEvent) {
            Code = code;
            State = state;
        }
    }
}
