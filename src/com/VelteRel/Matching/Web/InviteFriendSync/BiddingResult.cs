/*
 * Bidding result data source whose state key is read into BiddingData.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.InviteFriendSync
{
    public class BiddingResult : IDataSource
    {
        [JsonName(Name = "state")]
        public BiddingData State;
    }
}
