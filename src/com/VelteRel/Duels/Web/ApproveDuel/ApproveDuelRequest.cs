/*
 * Duel request that calls the acceptDuel method and expects an ApproveDuelResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.ApproveDuel
{
	class ApproveDuelRequest :DuelRequest
	{
		public ApproveDuelRequest(): base(typeof(ApproveDuelResponse))
		{
			Method = "acceptDuel";
		}
	}
}
