/*
 * Request calling the arena endpoint's "close" method, answered with a SimpleArenaResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
	class CloseArenaRequest : RequestBase
    {
		public CloseArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
        {

			Method = "close";
        }
    }
}
