/*
 * Defines the rejectFriendship call, answered by RejectFriendshipResponse. Its parameters add the
 * friend's id, under the JSON key friendId, to the shared friend parameters.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RejectFriendship
{
    internal class RejectFriendshipRequest : FriendRequest
    {
        public RejectFriendshipRequest() : base(typeof(RejectFriendshipResponse))
        {
            base.Method = "rejectFriendship";
        }
    }

    internal class RejectFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
    }

} // !namespace
