/*
 * Named reply for approve, adding nothing to the shared BiddingResponse shape.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Approve
{
    internal class ApproveResponse : BiddingResponse
    {
    }
}
