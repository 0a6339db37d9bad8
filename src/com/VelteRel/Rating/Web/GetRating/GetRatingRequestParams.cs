/*
 * Parameters of getRating: the requested period and the caller identity, under the keys period and
 * identity.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class GetRatingRequestParams : RequestParamsBase
	{
        [JsonName (Name = "period")]
        public Period Period;

        [JsonName (Name = "identity")]
        public string Identity;
	}
}
