/*
 * Applies a collect-awards result to global state. When the reply has a balance, it removes the
 * inbox entry returned for the Reward message type and sets silver and gold to the server's
 * values. It then adds scroll fragments until the local count reaches the server's count.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Awards.Web.CollectAwards;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;

namespace com.VelteRel.Games.TribalFight.Awards.DataSourceReaders
{
	public class CollectAwardsDsr : DataSourceReaderCore
	{
		public CollectAwardsDsr() : base(typeof(CollectAwardsResults))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			CollectAwardsResults results = source as CollectAwardsResults;

			if (results != null)
			{
				if (results.Balance != null)
				{
					InBoxManager.I.Messages.Remove(InBoxManager.I.Messages.Get(InBoxMessageType.Reward));

					MoneyManager.I.Set(CurrencyType.Silver, results.Balance.Silver);
					MoneyManager.I.Set(CurrencyType.Gold, results.Balance.Gold);

					// A zero server count skips the loop, so the local fragments stay as they are.
					if (results.Balance.Scroll != 0)
					{
						// Only the fragments the server holds beyond the local count are added; a
						// server count of 2 with a local count of 5 adds none.
						int countScrollAdded = results.Balance.Scroll - ScrollManager.I.CurrentlyScroll.Fragments;
						for (int i = 0; i < countScrollAdded; i++)
						{
							ScrollManager.I.CurrentlyScroll.AddNewFragmente();
						}
						
					}
				}
			}
		}
	}
}
