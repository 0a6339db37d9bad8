/*
 * Duel request that calls the cancelDuel method and expects a CancelDuelResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.CancelDuel
{
	class CancelDuelRequest : DuelRequest
	{
		public CancelDuelRequest() : base(typeof(CancelDuelResponse))
		{
			Method = "cancelDuel";
		}
	}
}
