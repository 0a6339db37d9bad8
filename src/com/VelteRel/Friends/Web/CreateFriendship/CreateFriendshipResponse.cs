/*
 * Shapes the reply to createFriendship. The result object becomes a CreateFriendshipResult data
 * source holding the friend's id, the friend's name and a message, which the DAO passes to its
 * reader chain.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class CreateFriendshipResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public CreateFriendshipResult Result;
    }

    internal class CreateFriendshipResult : IDataSource
    {
        [JsonName(Name = "friendId")]
        public string FriendId;

        [JsonName(Name = "friendName")]
        public string FriendName;

        [JsonName(Name = "message")]
        public string Message;
    }

} // !namespace
