/*
 * Request calling the arena endpoint's "create" method, answered with SimpleArenaResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Arena

{
	class CreateNewArenaRequest : RequestBase
	{
		public CreateNewArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
		{
			Method = "create";
		}
	}
}
