/*
 * Base for friend requests: fixes the shared friends API path and passes the expected response
 * type through.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Friends.Web
{
	class FriendRequest : RequestBase
	{
		public FriendRequest(Type typeResponse) : base("/api/v1/friends", typeResponse)
		{

		}
	}
}
