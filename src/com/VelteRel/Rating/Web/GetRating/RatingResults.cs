/*
 * Whole getRating payload: the public rows, the current user's data and the period. RatingDAO
 * overwrites the period with the one it requested.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class RatingResults : IDataSource
    {
        [JsonName(Name="publicRating")]
        public PublicRatingData[] PublicRatingData;

        [JsonName(Name="privateRating")]
        public PrivateRatingData PrivateRatingData;

        [JsonName(Name="period")]
        public Period Period;
    }
}
