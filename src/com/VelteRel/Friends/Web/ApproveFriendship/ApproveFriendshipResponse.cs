/*
 * Shapes the reply to approveFriendship. The result object is read into ApproveFriendshipResult, a
 * data source with the friend's id and a message, which the DAO passes to its reader chain.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.ApproveFriendship
{
    internal class ApproveFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ApproveFriendshipResult Result;
    }

    internal class ApproveFriendshipResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;

        [JsonName(Name = "message")]
        public string Message;
    }

} // !namespace
