/*
 * Reply to getRating; result holds the rating payload.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class GetRatingResponse : ResponseBase
    {
        [JsonName (Name = "result")]
        public RatingResults Result;
    }
}
