/*
 * Defines the disprove call of the invite flow, answered by BiddingResponse.
 */
namespace com.VelteRel.Matching.Web.InviteFriendSync.Disprove
{
    internal class DisproveRequest : InviteFriendSyncRequest
    {
        public DisproveRequest() : base(typeof(BiddingResponse))
        {
            base.Method = "disprove";
        }
    }
}
