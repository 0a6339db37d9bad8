/*
 * Response whose JSON result field is deserialized into a RemoveFriendshipResult, once parsed.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.RemoveFriendship
{
	class RemoveFriendshipResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public RemoveFriendshipResult Result;
	}
}
