/*
 * Response whose JSON result field is deserialized into a CancelDuelResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.CancelDuel
{
	class CancelDuelResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public CancelDuelResult Result;
	}
}
