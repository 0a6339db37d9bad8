/*
 * Copies the bidding fields of friend-battle notification events into a shared bidding-state
 * object passed in at construction, so every holder of that same object sees the latest Bid,
 * Bidding, Ready and OppReady values. Other events are ignored here, and the base wrapper still
 * hands each event on to the child handler afterwards.
 */
using com.VelteRel.Notification.Data.Events;
using com.VelteRel.Matching.Data;
using BiddingState = com.VelteRel.Matching.Web.InviteFriendSync.BiddingData;

namespace com.VelteRel.Notification.Handler
{
    public class NEFriendBattleBetHandler : NotificationEventHandlerWrapper
    {
        BiddingState _biddingState;

        public NEFriendBattleBetHandler(BiddingState biddingState, INotificationEventHandler childHandler)
            : base(childHandler)
        {
            _biddingState = biddingState;
        }

        protected override void OwnHandle (INotificationEvent notificationEvent)
        {
            // Both the runtime type and the Type value must match before the cast.
            if(notificationEvent is FriendBattleNotificationEvent && notificationEvent.Type == NotificationType.friendBattleEvent)
            {
                com.VelteRel.Debug.DebugManager.Log("NEFriendBattleBetHandler ");
                var castedNotificationEvent = (FriendBattleNotificationEvent)notificationEvent;
                _biddingState.Bid = castedNotificationEvent.State.Bid;
                _biddingState.Bidding = castedNotificationEvent.State.Bidding;
                _biddingState.Ready = castedNotificationEvent.State.Ready;
                _biddingState.OppReady = castedNotificationEvent.State.OppReady;
            }
        }
    }
}
