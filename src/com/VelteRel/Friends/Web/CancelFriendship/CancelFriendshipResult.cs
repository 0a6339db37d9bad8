/*
 * Result of cancelling a friendship: the friend id and a message, read from JSON.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CancelFriendship
{
	class CancelFriendshipResult : IDataSource
	{
		[JsonName(Name = "friendId")]
		public string FriendId;
		[JsonName(Name = "message")]
		public string Message;
	}
}
