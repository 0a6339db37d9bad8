/*
 * Describes the global ratings call: GlobalRequest targets the global ratings endpoint with
 * GlobalResponse as its reply type, and the result wraps the entry array that GlobalDsr merges
 * into the ratings list.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.Ratings.Web.Data;


namespace com.VelteRel.Games.TribalFight.Rankings.Web.Global
{
    class GlobalRequest : RequestBase
    {
        
        public GlobalRequest() : base(@"/api/v1/ratings/global", typeof(GlobalResponse))
        {
            this.Method = "global";
        }
    }

    class GlobalResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GlobalRatingResults Result;
    }

    class GlobalRatingResults : IDataSource
    {
        [JsonName(Name = "rating")]
        public DSGlobalRating[] Ratings;
    }

}
