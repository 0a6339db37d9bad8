/*
 * Response whose JSON "result" deserializes into a BetList of available bets.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;


namespace com.VelteRel.Arena
{
	class GetArenaParametersResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public BetList Result;
	}
}
