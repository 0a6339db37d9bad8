/*
 * Search parameter: the name to look up, sent under the friend key.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.SearchForFriends
{
	class SearchForFriendsRequestParams : FriendRequestParams
	{
		[JsonName(Name = "friend")]
		public string Username;
	}
}
