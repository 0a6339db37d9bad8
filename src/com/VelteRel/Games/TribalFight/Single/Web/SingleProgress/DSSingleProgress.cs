/*
 * Progress fields as the server sends them. The init response returns this object directly as its
 * result, and SingleProgressDsr copies it into SingleProgressData.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleProgress
{
    class DSSingleProgress : IDataSource
    {
        [JsonName(Name = "chapter")]
        public int Chapter;

        [JsonName(Name = "ladder")]
        public int Ladder;

        [JsonName(Name = "place")]
        public int Place;

        [JsonName(Name = "tryRemaining")]
        public int TryRemaining;
    }
}
