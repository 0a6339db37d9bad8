/*
 * Ping payload that carries an integer time under the key time.
 */
using com.VelteRel;

namespace com.VelteRel.Games.TribalFight.WebTools.Ping
{
	internal class PingResults : IDataSource
	{
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "time")]
		public int Time;
	}
}
