/*
 * Request calling the arena endpoint's "getParameters" method, expecting a
 * GetArenaParametersResponse back.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
	class GetArenaParametersRequest : RequestBase
	{
		public GetArenaParametersRequest() : base("/api/v1/arena", typeof(GetArenaParametersResponse))
		{
			Method = "getParameters";
		}
	}
}
