/*
 * Defines the getFriendshipList call, answered by GetFriendshipListResponse from the
 * GetFriendshipList namespace. Its parameters can carry a FriendState under the key state,
 * declared as a property rather than a field.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Friends.Web.GetFriendshipList;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CreateFriendship
{
    internal class GetFriendshipListRequest : FriendRequest
    {
        public GetFriendshipListRequest() : base(typeof(GetFriendshipListResponse))
        {
            base.Method = "getFriendshipList";
        }
    }

    internal class GetFriendshipListRequestParams : FriendRequestParams
    {
        [JsonName(Name = "state")]
        public FriendState State { get; set; }
    }

} // !namespace
