/*
 * Response whose JSON result field is deserialized into a SearchForFriendsResult, once parsed.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.SearchForFriends
{
	class SearchForFriendsResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public SearchForFriendsResult Result;
	}
}
