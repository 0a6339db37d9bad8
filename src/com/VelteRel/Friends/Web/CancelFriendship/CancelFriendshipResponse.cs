/*
 * Response whose JSON result field is deserialized into a CancelFriendshipResult, once parsed.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.CancelFriendship
{
	class CancelFriendshipResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public CancelFriendshipResult Result;
	}
}
