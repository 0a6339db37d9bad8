/*
 * The JSON shape of a finish result. It has a fight id, a win flag, and a reward of silver,
 * experience and a scroll flag. It also has a rating pair for the player and the opponent, each
 * made of an int value and a direction string. The finish reader copies these into the fight data
 * and parses each direction string into the rating enum by name.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Finish
{
	internal class AsynchPvPFinishResults :  IDataSource
	{
		#region Constructors

		public AsynchPvPFinishResults()
		{

		}

		#endregion

		#region Fields

		[JsonName(Name = "fightId")]
		public string FightId;

		[JsonName(Name = "win")]
		public bool Win;

		[JsonName(Name = "reward")]
		public DSReward Reward;

		[JsonName(Name = "rating")]
		public DSRating Rating;
		#endregion

	}

	internal class DSReward
	{
		#region Fields

		[JsonName(Name = "silver")]
		public int Silver;

		[JsonName(Name = "exp")]
		public int Experience;

		[JsonName(Name = "scroll")]
		public bool HasFragmente;

		#endregion
	}

	internal class DSRatingData
	{
		#region Fields

		[JsonName(Name = "value")]
		public int Value;

		[JsonName(Name = "direction")]
		public string Direction = "";

		#endregion
	}

	internal class DSRating
	{
		#region Fields

		[JsonName(Name = "my")]
		public DSRatingData My;

		[JsonName(Name = "opponent")]
		public DSRatingData Opponent;

		#endregion
	}
}
