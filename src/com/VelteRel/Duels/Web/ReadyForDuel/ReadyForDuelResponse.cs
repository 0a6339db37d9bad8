/*
 * Response whose JSON result field is deserialized into a ReadyForDuelResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.ReadyForDuel
{
	class ReadyForDuelResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ReadyForDuelResult Result;
	}
}
