/*
 * Defines the approve call of the friend-invite flow, which registers the shared BiddingResponse
 * as its reply type.
 */
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web.InviteFriendSync.Approve
{
    internal class ApproveRequest : InviteFriendSyncRequest
    {
        public ApproveRequest() : base(typeof(BiddingResponse))
        {
            base.Method = "approve";
        }
    }

} // !namespace
