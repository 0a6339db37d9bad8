/*
 * Defines the checkStatus matcher call, whose reply reuses the enterMatching response shape and
 * its MatchingResult.
 */
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web.CheckStatus
{
    internal class CheckStatusRequest : ClientMatchingRequest
    {
        public CheckStatusRequest() : base(typeof(CheckStatusResponse))
        {
            Method = "checkStatus";
        }
    }

} // !namespace
