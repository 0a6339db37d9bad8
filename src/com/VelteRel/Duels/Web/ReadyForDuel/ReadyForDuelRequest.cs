/*
 * Duel request that calls the readyForDuel method and expects a ReadyForDuelResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.ReadyForDuel
{
	class ReadyForDuelRequest : DuelRequest
	{
		public ReadyForDuelRequest() : base(typeof(ReadyForDuelResponse))
		{
			Method = "readyForDuel";
		}
	}
}
