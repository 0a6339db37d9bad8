/*
 * Defines the leaveMatching matcher call, whose reply LeaveMatchingResponse carries a
 * MatchingResult.
 */
namespace com.VelteRel.Matching.Web.LeaveMatching
{
    internal class LeaveMatchingRequest : ClientMatchingRequest
    {
        public LeaveMatchingRequest() : base(typeof(LeaveMatchingResponse))
        {
            base.Method = "leaveMatching";
        }
    }

} // !namespace
