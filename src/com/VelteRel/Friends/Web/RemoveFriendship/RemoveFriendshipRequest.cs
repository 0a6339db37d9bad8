/*
 * Friend request that calls removeFriendship and expects a RemoveFriendshipResponse.
 */
namespace com.VelteRel.Friends.Web.RemoveFriendship
{
	class RemoveFriendshipRequest : FriendRequest
	{
		public RemoveFriendshipRequest() : base(typeof (RemoveFriendshipResponse))
		{
			Method = "removeFriendship";
		}
	}
}
