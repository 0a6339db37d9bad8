/*
 * Reply to enterMatching. Its result is read into MatchingResult, the same shape used by
 * checkStatus and leaveMatching.
 */
using com.VelteRel.Matching.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.EnterMatching
{
    internal class EnterMatchingResponse : ResponseBase
    {
        [JsonName(Name = "result")] public MatchingResult Result;
    }

} // !namespace
