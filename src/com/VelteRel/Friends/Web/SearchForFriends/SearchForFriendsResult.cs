/*
 * Search result giving the found friend's id and name, read from friendId and friendName.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.SearchForFriends
{
	class SearchForFriendsResult : IDataSource
	{
		[JsonName(Name = "friendId")]
		public string FriendId;
		[JsonName(Name = "friendName")]
		public string Username;
	}
}
