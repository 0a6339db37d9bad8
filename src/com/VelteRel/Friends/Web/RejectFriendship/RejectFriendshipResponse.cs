/*
 * Shapes the reply to rejectFriendship. The result object becomes a RejectFriendshipResult data
 * source with the friend's id and a message, which the DAO passes to its reader chain.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RejectFriendship
{
    internal class RejectFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public RejectFriendshipResult Result;
    }

    internal class RejectFriendshipResult : IDataSource
    {
        [JsonName(Name ="friendId")]
        public string FriendId;

        [JsonName(Name = "message")]
        public string Message;
    }

} // !namespace
