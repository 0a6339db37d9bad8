/*
 * Duel request that calls the sendDuelRequest method and expects a SendDuelResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.SendDuel
{
	class SendDuelRequest : DuelRequest
	{
		public SendDuelRequest() : base(typeof(SendDuelResponse))
		{
			Method = "sendDuelRequest";
		}
	}
}
