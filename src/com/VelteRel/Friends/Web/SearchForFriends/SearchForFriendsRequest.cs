/*
 * Friend request that calls searchFriendship and expects a SearchForFriendsResponse in reply.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.SearchForFriends
{
	class SearchForFriendsRequest : FriendRequest
	{
		public SearchForFriendsRequest() : base(typeof (SearchForFriendsResponse))
		{
			Method = "searchFriendship";
		}
	}
}
