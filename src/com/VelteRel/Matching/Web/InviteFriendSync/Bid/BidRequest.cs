/*
 * Defines the bid call of the friend-invite flow, answered by BiddingResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Bid
{
    internal class BidRequest : InviteFriendSyncRequest
    {
        public BidRequest() : base(typeof(BiddingResponse))
        {
            base.Method = "bid";
        }
    }

} // !namespace
