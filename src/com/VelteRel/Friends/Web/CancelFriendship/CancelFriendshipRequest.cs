/*
 * Friend request that calls cancelFriendship and expects a CancelFriendshipResponse.
 */
namespace com.VelteRel.Friends.Web.CancelFriendship
{
	class CancelFriendshipRequest : FriendRequest
	{
		public CancelFriendshipRequest() : base(typeof (CancelFriendshipResponse))
		{
			Method = "cancelFriendship";
		}
	}
}
