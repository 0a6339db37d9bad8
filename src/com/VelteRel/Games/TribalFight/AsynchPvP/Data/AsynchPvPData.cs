/*
 * Holds the state of one asynchronous PvP fight: fight id, opponent, reward and both ratings,
 * which the init, reroll and finish readers fill in.
 */
using com.VelteRel.Games.TribalFight.Ladder;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Data
{
	public class AsynchPvPData : IData
	{
		internal string                  FightId;
		public   Opponent                Opponent;
		internal int                     CurrentlySilver;
		public   AsynchPvPReward         Reward;
		public   AsynchPvPRating         MyRating;
		public   AsynchPvPRating         OpponentRating;
		public   bool                    BrutalReward;

		#region Constructors

		public AsynchPvPData()
		{

		}

		#endregion
	}
}
