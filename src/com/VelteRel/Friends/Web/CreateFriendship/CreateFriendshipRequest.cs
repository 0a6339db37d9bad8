/*
 * Defines the createFriendship call, answered by CreateFriendshipResponse. The parameter field is
 * named Friend in code but goes out under the JSON key friendId.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class CreateFriendshipRequest : FriendRequest
    {
        public CreateFriendshipRequest() : base(typeof(CreateFriendshipResponse))
        {
            Method = "createFriendship";
        }
    }

    internal class CreateFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string Friend;
    }

} // !namespace
