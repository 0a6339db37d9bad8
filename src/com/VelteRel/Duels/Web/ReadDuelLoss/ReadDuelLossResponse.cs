/*
 * Response whose JSON result field is deserialized into a ReadDuelLossResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.ReadDuelLoss
{
	class ReadDuelLossResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ReadDuelLossResult Result;
	}
}
