using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    /// <summary>
    /// The bet being bid on and whether each side is ready; both sides must be ready to finish
    /// bidding.
    /// </summary>
    public class BiddingData
    {
        [JsonName(Name = "bid")]
        public int Bid;

        [JsonName(Name = "bidding")]
        public bool Bidding;

        [JsonName(Name = "ready")]
        public bool Ready;

        [JsonName(Name = "oppReady")]
        public bool OppReady;
    }
}
