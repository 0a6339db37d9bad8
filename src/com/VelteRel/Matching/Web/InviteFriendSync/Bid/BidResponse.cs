/*
 * Named reply for bid, adding nothing to the shared BiddingResponse shape.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Bid
{
    internal class BidResponse : BiddingResponse
    {
    }
}
