/*
 * The JSON shape of a collect result: a "money" object with gold, silver and a scroll count.
 * CollectAwardsDsr applies these to the player's balances and scroll fragments.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Awards.Web.CollectAwards
{
	internal class CollectAwardsResults :  IDataSource
	{
		#region Constructors

		public CollectAwardsResults()
		{

		}

		#endregion

		#region Fields

		[JsonName(Name = "money")]
		public DSBalance Balance;

		#endregion
	}

	internal class DSBalance
	{
		#region Fields

		[JsonName(Name = "gold")]
		public int Gold;

		[JsonName(Name = "silver")]
		public int Silver;

		[JsonName(Name = "scroll")]
		public int Scroll;
		#endregion

	}

	
}
