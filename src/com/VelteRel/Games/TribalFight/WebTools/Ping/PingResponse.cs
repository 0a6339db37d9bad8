/*
 * Ping response whose result field holds the PingResults.
 */
using com.VelteRel;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.WebTools.Ping
{
	internal class PingResponse : ResponseBase
	{
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "result")]
		public PingResults Result;
	}
}
