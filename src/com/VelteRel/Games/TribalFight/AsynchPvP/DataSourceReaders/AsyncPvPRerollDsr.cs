/*
 * Applies a reroll reply. It replaces the fight id and the opponent, overwrites the player's
 * silver balance with the reply's value, and copies the opponent's silver and the bet. Like the
 * finish reader, it wraps a child reader.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Money;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.DataSourceReaders
{
	public class AsyncPvPRerollDsr : DataSourceReaderWrapper
	{
		public AsyncPvPRerollDsr(IDataSourceReader childReader) : base(childReader, typeof(AsynchPvPPRerollResults))
		{
		}

		#region DataSourceReaderCore' implementation

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			AsynchPvPData pvpData = data as AsynchPvPData;
			AsynchPvPPRerollResults reroll = source as AsynchPvPPRerollResults;

			if (pvpData != null && reroll != null)
			{

				pvpData.FightId = reroll.FightId;

				// The first AIOpponent argument is the constant 10, not a level computed from the
				// opponent the way the init reader does it.
				pvpData.Opponent = new Opponent("", reroll.Opponent.Nickname, (CharacterType) Enum.Parse(typeof(CharacterType), reroll.Opponent.CharacterType),
					new AIOpponent(10, 10), reroll.Opponent.AvatarId, reroll.Opponent.AuraId, reroll.Opponent.Rating, reroll.Opponent.HasScroll);

				DebugManager.Log("ds.Silver = " + reroll.Silver);
				// Silver is set to the server's balance, not adjusted by a difference.
				MoneyManager.I.Set(CurrencyType.Silver, reroll.Silver);

				pvpData.Opponent.Silver = reroll.Opponent.Silver;
				pvpData.Opponent.Bet = reroll.Bet;
			}
		}

		#endregion
	}
}
