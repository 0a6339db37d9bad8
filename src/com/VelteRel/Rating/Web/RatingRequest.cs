/*
 * Base for rating calls, fixing their path to /api/v1/ratings.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Rating.Web
{
    public abstract class RatingRequest : RequestBase
    {
        public RatingRequest(Type typeResponse)
            : base("/api/v1/ratings", typeResponse)
        {
            
        }
    }
}
