/*
 * Reply to leaveMatching, carrying the same MatchingResult shape as enterMatching under the key
 * result.
 */
using com.VelteRel.Matching.Web.EnterMatching;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.LeaveMatching
{
    internal class LeaveMatchingResponse : ResponseBase
    {
        [JsonName(Name = "result")] public MatchingResult Result;
    }

} // !namespace
