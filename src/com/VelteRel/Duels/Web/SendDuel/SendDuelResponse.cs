/*
 * Response whose JSON result field is deserialized into a SendDuelResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.SendDuel
{
	class SendDuelResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public SendDuelResult Result;
	}
}
