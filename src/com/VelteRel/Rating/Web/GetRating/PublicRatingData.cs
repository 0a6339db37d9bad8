/*
 * One public rating row from the reply. The user ID and name start as empty strings rather than
 * null, and the row also carries friend status and win count.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Friends.Data;

namespace com.VelteRel.Rating.Web.GetRating
{
    internal class PublicRatingData : IDataSource
    {
        [JsonName(Name="userId")]
        public string UserId = "";

        [JsonName(Name="userName")]
        public string UserName = "";

        [JsonName(Name="friendStatus")]
        public FriendState FriendStatus;

        [JsonName(Name="winCount")]
        public int WinCount;
    }
}
