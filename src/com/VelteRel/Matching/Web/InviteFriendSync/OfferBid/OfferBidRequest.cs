/*
 * Defines the offerBid call of the invite flow, answered by BiddingResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.OfferBid
{
    internal class OfferBidRequest : InviteFriendSyncRequest
    {
        public OfferBidRequest() : base(typeof(BiddingResponse))
        {
            base.Method = "offerBid";
        }
    }
}
