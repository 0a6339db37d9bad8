/*
 * Request parameters naming the friend whose friendship is cancelled, sent under friendId.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CancelFriendship
{
	class CancelFriendshipRequestParams : FriendRequestParams
	{
		[JsonName(Name = "friendId")]
		public string FriendId;
	}
}
