/*
 * Duel request that calls the readDuelLoss method and expects a ReadDuelLossResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Duels.Web.ReadDuelLoss
{
	class ReadDuelLossRequest : DuelRequest
	{
		public ReadDuelLossRequest() : base(typeof(ReadDuelLossResponse))
		{
			Method = "readDuelLoss";
		}
	}
}
