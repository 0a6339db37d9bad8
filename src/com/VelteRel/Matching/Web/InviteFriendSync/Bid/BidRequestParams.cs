using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Bid
{
    /// <summary>
    /// The bet value proposed, approved or disproved for the invitation code.
    /// </summary>
    public class BidRequestParams : InviteFriendSyncParams
    {
        [JsonName(Name = "betValue")]
        public int BetValue;
    }
}
