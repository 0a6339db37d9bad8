/*
 * Front end for rating requests. GetRating passes the period to the DAO, and when the DAO reports
 * a result, that result is forwarded to OnRating listeners. Nothing is raised when the DAO drops
 * the query or the reply fails.
 */
using System;
using com.VelteRel.Friends.Data;
using com.VelteRel.Rating.Data;
using com.VelteRel.Rating.DataSourceReaders;
using com.VelteRel.Rating.Web;
using com.VelteRel.Rating.Web.GetRating;
using com.VelteRel.Web;

namespace com.VelteRel.Rating
{
    public class Rating : ModelBase
    {
        private Action<RatingData> _onRating;
        public event Action<RatingData> OnRating
        {
            add{
                _onRating += value;
            }
            remove {
                _onRating -= value;
            }
        }

        public Rating(IWebController webController)
            : base(new RatingDAO(webController))
        {
            
        }

        protected new RatingDAO Dao
        {
            get{ return (RatingDAO)base.Dao; }
        }



        public void GetRating(Period period)
        {
            Dao.SendGetRatingQuery(period, (data) => {

                if(_onRating != null)
                {
                    _onRating(data);
                }
            });
        }
    }
}
