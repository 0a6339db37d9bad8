/*
 * Data source for the JSON "bets" array returned with arena parameters.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena{
	class BetList : IDataSource
	{
		[JsonName(Name = "bets")]
		public Bet[] bets;
	}
}
