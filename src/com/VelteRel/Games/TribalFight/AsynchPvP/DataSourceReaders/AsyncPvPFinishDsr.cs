/*
 * Copies a finish reply into the fight data: the fight id, the reward and both ratings. The reader
 * wraps a child reader, which it passes to the base together with the results type. ReadCore
 * changes nothing unless the data is an AsynchPvPData and the source is an AsynchPvPFinishResults.
 */
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Finish;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.DataSourceReaders
{
	public class AsyncPvPFinishDsr : DataSourceReaderWrapper
	{
		public AsyncPvPFinishDsr(IDataSourceReader childReader) : base(childReader, typeof(AsynchPvPFinishResults))
		{
		}

		#region DataSourceReaderCore' implementation

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			AsynchPvPData pvpData = data as AsynchPvPData;
			AsynchPvPFinishResults results = source as AsynchPvPFinishResults;

			if (pvpData != null && results != null)
			{
				pvpData.FightId = results.FightId;

				pvpData.Reward = new AsynchPvPReward(results.Reward.Silver, results.Reward.Experience, results.Reward.HasFragmente);

				// Enum.Parse is case-sensitive here, so each direction must be exactly "up" or
				// "down". Any other text, including an empty string, throws ArgumentException.
				// Reward and Rating must both be present in the reply.
				pvpData.MyRating = new AsynchPvPRating(results.Rating.My.Value,
					(AsynchPvPRating.AsynchPvPRatingDirection) System.Enum.Parse(typeof(AsynchPvPRating.AsynchPvPRatingDirection), results.Rating.My.Direction));

				pvpData.OpponentRating = new AsynchPvPRating(results.Rating.Opponent.Value,
					(AsynchPvPRating.AsynchPvPRatingDirection)System.Enum.Parse(typeof(AsynchPvPRating.AsynchPvPRatingDirection), results.Rating.Opponent.Direction));
			}
		}

		#endregion
	}
}
