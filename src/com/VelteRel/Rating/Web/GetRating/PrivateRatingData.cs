/*
 * The current user's own win count and place from a rating reply.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Friends.Data;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class PrivateRatingData : IDataSource
    {
        [JsonName(Name="winCount")]
        public int WinCount;

        [JsonName(Name="place")]
        public int Place;
    }
}
