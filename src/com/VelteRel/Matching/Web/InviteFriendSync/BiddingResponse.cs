/*
 * Common reply for the invite bidding calls, whose result object is read into BiddingResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    public class BiddingResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public BiddingResult Result;
    }
}
