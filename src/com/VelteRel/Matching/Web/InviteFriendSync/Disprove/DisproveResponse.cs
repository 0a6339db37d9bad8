/*
 * Named reply for disprove, adding nothing to BiddingResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Disprove
{
    internal class DisproveResponse : BiddingResponse
    {
    }
}
