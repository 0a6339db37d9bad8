/*
 * Request for one player's rating at /api/v1/ratings/single, with method "single", answered by
 * SingleResponse.
 */
using com.VelteRel.Games.TribalFight.Ratings.Web.Single;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Rankings.Web.Single
{
    class SingleRequest : RequestBase
    {
        public SingleRequest() : base("/api/v1/ratings/single", typeof(SingleResponse))
        {
            Method = "single";
        }
    }
}
