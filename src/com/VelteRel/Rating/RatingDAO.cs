/*
 * Sends one getRating request at a time and reads its result into the shared RatingData before
 * calling back.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Rating.Data;
using com.VelteRel.Rating.DataSourceReaders;
using com.VelteRel.Rating.Web;
using com.VelteRel.Rating.Web.GetRating;
using com.VelteRel.Web;

namespace com.VelteRel.Rating
{
    public class RatingDAO : DAOBase
    {
        private RequestBase _request;
        private Action<RatingData> _callback;

        private Period _period;

        public RatingDAO(IWebController webController)
            : base(new RatingData(), webController, new GetRatingDsr())
        {
            
        }

        internal new RatingData Data
        {
            get{ return (RatingData)base.Data; }
        }

        public void SendGetRatingQuery(Period period, Action<RatingData> callback)
        {
            // Without an identity, or while a request is pending, the call is dropped and its
            // callback never runs.
            if (!string.IsNullOrEmpty(IDENTITY))
            {
                if (_request == null)
                {
                    // Remembered so that the handler can stamp the requested period onto the
                    // result.
                    _period = period;
                    _request = new GetRatingRequest()
                    {
                        Parameters = new GetRatingRequestParams()
                        {
                            Identity = IDENTITY,
                            Period = period
                        }
                    };

                    _callback = callback;

                    SendRequest(_request, OnGetRatingHandler);
                }
            }
        }

        private void OnGetRatingHandler ()
        {
            DebugManager.Log("OnGetRatingHandler _request = " + _request);
            var complete = _request.Response.Ok;
            // On failure the callback is not called; the request slot is freed either way.
            if (complete)
            {
                ((GetRatingResponse)_request.Response).Result.Period = _period;
                // The period was written into the result just before this, so Data.Period ends up
                // as the requested period whatever the reply held.
                Read<RatingResults>(((GetRatingResponse)_request.Response).Result);
                if (_callback != null)
                {
                    _callback(Data);
                }
            }
			// Cleared only after the callback, so a new query started inside the callback is
			// dropped.
			_request = null;
        }
    }
}
