/*
 * Reads one page of server notifications into a queue of typed client events. ReadCore walks the
 * page's Events array in order, picks an event class from each item's Type, and copies into it
 * only the fields that class needs from the shared web record. Each array item leads to exactly
 * one Add call, so the queue gets entries in the same order as the server list.
 */
using com.VelteRel.Notification.Data;
using com.VelteRel.Notification.Data.Events;
using com.VelteRel.Notification.Web.LongPolling;
using com.VelteRel.Web;

namespace com.VelteRel.Notification.DataSourceReader {

    /// <summary>
    /// Turns a NotificationResults page into NotificationEvent objects appended to a
    /// NotificationEventQueue, one per server event.
    /// </summary>
    public class NotificationEventDsr : DataSourceReaderCore {
        #region Constructors
    
        /// <summary>
        /// Gives the base the NotificationResults type as this reader's source; ReadCore casts with
        /// as, so a source of any other type adds nothing.
        /// </summary>
        public NotificationEventDsr() : base(typeof(NotificationResults)) {
            
        }
        #endregion
    
        #region Methods
    
        /// <summary>
        /// T is only used for the cast below; a null source or a data object that is not a
        /// NotificationEventQueue falls through the type check without error.
        /// </summary>
        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null) {
            NotificationResults resultList = source as NotificationResults;
            NotificationEventQueue eventQueue = data as NotificationEventQueue;
            // Nothing is read unless both the target and the source have the expected types.
            if (eventQueue != null && resultList != null) {
                // Events is read with no null check, so the page has to carry an array; an empty
                // array leaves the queue unchanged.
                for (int i = 0; i < resultList.Events.Length; i++) {
                    // Reset on every pass, so a type with no matching case adds null instead of
                    // the event built for the previous item.
                    NotificationEvent nEvent = null;
                    var webNotificationEvent = resultList.Events[i];
                    // Every case reads a different subset of fields from the same web record;
                    // fields a type does not use are dropped.
                    switch (webNotificationEvent.Type) {
                        case NotificationType.debug:
                        nEvent = new DebugNotificationEvent(webNotificationEvent.Message);
                            break;

                        // StartsIn is the only value this event gets from the record.
                        case NotificationType.nextDuel: 
                            nEvent = new NextDuelNotificationEvent(webNotificationEvent.StartsIn);
                            break;
                        case NotificationType.duelRequestExpired:
                            nEvent = new DuelRequestExpiredNotificationEvent(webNotificationEvent.DuelId);
                            break;
                        // duelStarted and arenaStarted below take the same BattleId and
                        // ConnectionData but build different event classes, so consumers tell them
                        // apart by class.
                        case NotificationType.duelStarted:
                            nEvent = new DuelStartedNotificationEvent(webNotificationEvent.BattleId, webNotificationEvent.ConnectionData);
                            break;
                        case NotificationType.duelResult: 
                            // Code is always null for this event.
                            nEvent = new DuelResultNotificationEvent(webNotificationEvent.DuelId, null, webNotificationEvent.Result, webNotificationEvent.BetId, webNotificationEvent.WinnerValue, webNotificationEvent.Cancel, webNotificationEvent.ScheduledAt);
                            break;
                        case NotificationType.timeForDuel:
                            // FromNickname becomes UserName; Code is always null.
                            nEvent = new TimeForDuelNotificationEvent(webNotificationEvent.DuelId, null, webNotificationEvent.FromNickname, webNotificationEvent.TimeLeft, webNotificationEvent.BetId);
                            break;
                                                
                        case NotificationType.friendBattleEvent:                                                  
                            // Keyed by the sender's FromId, while friendBattleInvitation below
                            // takes InviteToBattleFriendId for the same invite code.
                            nEvent = new FriendBattleNotificationEvent(
                                webNotificationEvent.FromId, webNotificationEvent.CodeOfInviteToBattle, webNotificationEvent.State);
                            break;
                        // Unlike approved, rejected and removed, the invite also carries the
                        // sender's nickname.
                        case NotificationType.friendInvite: 
                            nEvent = new FriendInviteNotificationEvent(webNotificationEvent.FromId, webNotificationEvent.FromNickname);
                            break;
                        case NotificationType.friendApproved:
                            nEvent = new FriendApprovedNotificationEvent(webNotificationEvent.FromId);
                            break;
                        case NotificationType.friendRejected:
                            nEvent = new FriendRejectedNotificationEvent(webNotificationEvent.FromId);
                            break;
                        case NotificationType.friendRemoved:
                            nEvent = new FriendRemovedNotificationEvent(webNotificationEvent.FromId);
                            break;
                        case NotificationType.friendBattleInvitation:
                            nEvent = new FriendBattleInvitationNotificationEvent(webNotificationEvent.InviteToBattleFriendId, webNotificationEvent.CodeOfInviteToBattle);
                            break;
                        case NotificationType.friendBattleDecline:
                            // friendBattleDecline and battleCallDecline both carry only the invite
                            // code, so the event class is the only thing that separates them.
                            nEvent = new FriendBattleDeclineNotificationEvent(webNotificationEvent.CodeOfInviteToBattle);
                            break;
                        case NotificationType.battleCallDecline:
                            nEvent = new BattleCallDeclineNotificationEvent(webNotificationEvent.CodeOfInviteToBattle);
                            break;
                        case NotificationType.contactInBattle:
                            // The contact cases read the plain Id field rather than FromId.
                            nEvent = new ContactInBattleNotificationEvent(webNotificationEvent.Id);
                            break;
                        case NotificationType.contactOffline:
                            nEvent = new ContactOfflineNotificationEvent(webNotificationEvent.Id);
                            break;
                        case NotificationType.contactOnline:
                            nEvent = new ContactOnlineNotificationEvent(webNotificationEvent.Id);
                            break;
                        case NotificationType.contactReturned:
                            // Only contactReturned also passes StatusOfBattle.
                            nEvent = new ContactReturnedNotificationEvent(webNotificationEvent.Id, webNotificationEvent.StatusOfBattle);
                            break;   
                        
                        case NotificationType.arenaStarted:
                            nEvent = new ArenaStartedNotifacationEvent(webNotificationEvent.BattleId, webNotificationEvent.ConnectionData);
                            break;
                        case NotificationType.startArenaBattle:
                            // Arena start and close are keyed by ArenaId, not BattleId; only
                            // arenaStarted uses a battle id.
                            nEvent = new StartArenaNotificationEvent(webNotificationEvent.ArenaId, webNotificationEvent.WeaponGroupID, webNotificationEvent.Number);
                            break;
                        case NotificationType.arenaClosed:
                            nEvent = new ArenaClosedNotificationEvent(webNotificationEvent.ArenaId);
                            break;
                    }
                    // Types with no case above pass null, which the queue counts but does not keep.
                    eventQueue.Add(nEvent);
                }
            }
        }
        #endregion
    }
}
