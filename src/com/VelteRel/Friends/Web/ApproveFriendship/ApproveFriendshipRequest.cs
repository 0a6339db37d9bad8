/*
 * Defines the approveFriendship call, answered by ApproveFriendshipResponse. Its parameters add
 * the friend's id, under the JSON key friendId, to the shared friend parameters.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.ApproveFriendship
{
    internal class ApproveFriendshipRequest : FriendRequest
    {
        public ApproveFriendshipRequest() : base(typeof(ApproveFriendshipResponse))
        {
            base.Method = "approveFriendship";
        }
    }

    internal class ApproveFriendshipRequestParams : FriendRequestParams
    {
        [JsonName(Name = "friendId")]
        public string FriendId;
    }

} // !namespace
