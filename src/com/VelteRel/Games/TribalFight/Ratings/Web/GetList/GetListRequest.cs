/*
 * Describes the ratings list call: GetListRequest targets the ratings list endpoint with
 * GetListResponse as its reply type, and the result bundles global entries with the same shape as
 * the global call, plus best gear and brutal ratings.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

using com.VelteRel.Games.TribalFight.Ratings.Web.Data;

namespace com.VelteRel.Games.TribalFight.Ratings.Web.GetList
{
    class GetListRequest : RequestBase
    {
        public GetListRequest() : base(@"/api/v1/ratings/list", typeof(GetListResponse))
        {
            this.Method = "list";
        }
    }

    class GetListResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public RatingsListResults Result;
    }

    class RatingsListResults : IDataSource
    {
        [JsonName(Name = "global")]
        public DSGlobalRating[] Global;

        [JsonName(Name = "best_gear")]
        public DSBestGearsRating BestGear;

        [JsonName(Name = "brutal")]
        public DSBrutalTopRating Brutal;
    }
}
