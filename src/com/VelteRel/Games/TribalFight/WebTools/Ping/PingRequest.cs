/*
 * Ping request to the ping endpoint with method ping; the reply is parsed as PingResponse.
 */
using com.VelteRel;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.WebTools.Ping
{
	internal class PingRequest : RequestBase
	{
		public PingRequest()
			: base("/api/v1/ping", typeof(PingResponse))
		{
			this.Method = "ping";
		}
	}
}
