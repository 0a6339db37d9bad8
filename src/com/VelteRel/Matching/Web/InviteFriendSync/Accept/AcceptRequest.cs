/*
 * Builds the accept call of the invitation exchange, which is answered as a BiddingResponse. Its
 * parameters add the bet id, bet value and game id to what InviteFriendSyncParams carries,
 * serialized under the JsonName keys.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Matching.Web.InviteFriendSync.InviteFriend;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Accept {
    internal class AcceptRequest : InviteFriendSyncRequest {
        #region Constructors

        public AcceptRequest() : base(typeof(BiddingResponse)) {
            Method = "accept";
        }
        #endregion
    }
    
    public class AcceptRequestParams : InviteFriendSyncParams {
        [JsonName(Name = "betId")]
        public string BetId;
        [JsonName(Name = "betValue")]
        public int BetValue;
        [JsonName(Name = "gameId")]
        public string GameId;
    }
}
