/*
 * Converts a getRating result into a RatingData, overwriting its period, current-user entry and
 * public list. Public rows keep the server's order, and that order alone sets each row's place.
 */
using System.Collections.Generic;
using com.VelteRel.Rating.Data;
using com.VelteRel.Rating.Web;
using com.VelteRel.Rating.Web.GetRating;

namespace com.VelteRel.Rating.DataSourceReaders
{
    public class GetRatingDsr : DataSourceReaderCore
    {
        public GetRatingDsr()
            : base(typeof(RatingResults))
        {
            
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var rating = data as RatingData;
            var rawData = source as RatingResults;

            // If either argument has the wrong type, the target is left unchanged.
            if(rating == null || rawData == null)
            {
                return;
            }

            rating.Period = rawData.Period;

            // The current user's entry uses the fixed text CURRENT for both ID and name; only win
            // count and place come from the reply.
            rating.CurrentUserRating = new RatingElementData("CURRENT", "CURRENT");

            rating.CurrentUserRating.WinCount = rawData.PrivateRatingData.WinCount;
            rating.CurrentUserRating.Place = rawData.PrivateRatingData.Place;

            // A new list replaces the old one, so earlier shallow copies keep their old rows.
            rating.PublicRatingList = new List<RatingElementData>();
            for(int i = 0; i < rawData.PublicRatingData.Length; i ++)
            {
                PublicRatingData dataStr = rawData.PublicRatingData[i];
                var item = new RatingElementData(dataStr.UserId, dataStr.UserName);
                rating.PublicRatingList.Add(item);

                item.FriendState = dataStr.FriendStatus;
                item.WinCount = dataStr.WinCount;
                // Place is position plus one: the third entry in the reply gets 3.
                item.Place = i + 1;
            }
        }
    }
}
