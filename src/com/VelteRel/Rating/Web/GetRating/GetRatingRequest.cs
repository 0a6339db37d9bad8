/*
 * The getRating call on the ratings path, read back as a GetRatingResponse.
 */
using com.VelteRel.Rating.Web;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class GetRatingRequest : RatingRequest
    {
        public GetRatingRequest()
            : base(typeof(GetRatingResponse))
        {
            Method = "getRating";
        }
    }
}
