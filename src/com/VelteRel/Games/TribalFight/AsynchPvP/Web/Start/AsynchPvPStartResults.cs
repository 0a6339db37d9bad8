/*
 * A start result holds only the fight id, read from the "fightId" JSON field.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Start
{
	internal class AsynchPvPStartResults :  IDataSource
	{
		#region Constructors

		public AsynchPvPStartResults()
		{

		}

		#endregion

		#region Fields

		[JsonName(Name = "fightId")]
		public string FightId;

		#endregion
	}
}
