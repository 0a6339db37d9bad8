/*
 * Sends the inviteFriend call, which is read back as InviteFriendResponse. Unlike accept and
 * decline, its parameters extend ClientMatchingRequestParams rather than InviteFriendSyncParams,
 * adding the friend id, bet id, bet value and game id under their JSON keys.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Matching.Web.InviteFriendSync.Decline;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend {
    internal class InviteFriendRequest : InviteFriendSyncRequest {
        #region Constructors

        public InviteFriendRequest() : base(typeof(InviteFriendResponse)) {
            Method = "inviteFriend";
        }
        #endregion
    }
    
    public class InviteFriendRequestParams : ClientMatchingRequestParams {
        [JsonName(Name = "friendId")]
        public string FriendId;
        [JsonName(Name = "betId")]
        public string BetId;
        [JsonName(Name = "betValue")]
        public int BetValue;
        [JsonName(Name = "gameId")]
        public string GameId;
    }
}
