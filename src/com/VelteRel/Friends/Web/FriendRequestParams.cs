/*
 * Base parameters for friend requests, carrying the caller identity under the identity key.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web
{
	class FriendRequestParams : RequestParamsBase
	{
		[JsonName(Name = "identity")]
		public string Identity;
	}
}
