/*
 * Response envelope for the single-rating request: result holds a SingleResults, an IDataSource
 * whose rating field carries one global rating entry.
 */
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Ratings.Web.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Ratings.Web.Single
{
    class SingleResponse : ResponseBase
    {
        [JsonName(Name="result")]
        public SingleResults Result;
    }

    class SingleResults : IDataSource
    {
        [JsonName(Name="rating")]
        public DSGlobalRating Rating;
    }
}
