/*
 * Named reply for offerBid, adding nothing to BiddingResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.OfferBid
{
    internal class OfferBidResponse : BiddingResponse
    {
    }
}
