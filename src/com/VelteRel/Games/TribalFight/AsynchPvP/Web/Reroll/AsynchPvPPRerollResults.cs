/*
 * Extends the init result with a top-level "silver" field, which AsyncPvPRerollDsr writes into the
 * player's silver balance.
 */
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init;

using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll
{
	internal class AsynchPvPPRerollResults : AsynchPvPInitResults
	{
		#region Constructors

		public AsynchPvPPRerollResults()
		{

		}

		#endregion

		#region Fields

		[JsonName(Name = "silver")]
		public int Silver;

		#endregion
	}
}
