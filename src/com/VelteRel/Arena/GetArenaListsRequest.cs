/*
 * Request calling the arena endpoint's "getList" method, answered with GetArenaListsResponse.
 */
using com.VelteRel.Web;


namespace com.VelteRel.Arena
{
	class GetArenaListsRequest : RequestBase
	{ 
		public GetArenaListsRequest() : base("/api/v1/arena", typeof(GetArenaListsResponse))
		{
			Method = "getList";
		}
	}
}
