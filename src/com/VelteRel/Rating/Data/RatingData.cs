/*
 * Holds one rating result: the public list, the current user's entry and the period.
 */
using System.Collections.Generic;
using com.VelteRel.Rating.Web.GetRating;

namespace com.VelteRel.Rating.Data
{
    public class RatingData : IData
    {
        public List<RatingElementData> PublicRatingList { get; set; }
        public RatingElementData CurrentUserRating;

        public Period Period;

        public RatingData()
        {
            PublicRatingList = new List<RatingElementData>();
        }

        /// <summary>
        /// MemberwiseClone copies field values only, so the copy shares the same list and
        /// CurrentUserRating objects.
        /// </summary>
        public RatingData ShallowCopy()
        {
            return (RatingData)this.MemberwiseClone();
        }
    }
}
