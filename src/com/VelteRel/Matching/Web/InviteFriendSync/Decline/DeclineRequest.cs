/*
 * Builds the decline call of the invitation exchange, parsed as DeclineResponse. Its parameters
 * are the bet id, bet value and game id, written under the JSON keys named in the attributes.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Decline {
    internal class DeclineRequest : InviteFriendSyncRequest {
        #region Constructors

        public DeclineRequest() : base(typeof(DeclineResponse)) {
            Method = "decline";
        }
        #endregion
    }

    public class DeclineRequestParams : InviteFriendSyncParams {
        [JsonName(Name = "betId")]
        public string BetId;
        [JsonName(Name = "betValue")]
        public int BetValue;
        [JsonName(Name = "gameId")]
        public string GameId;
    }
}
