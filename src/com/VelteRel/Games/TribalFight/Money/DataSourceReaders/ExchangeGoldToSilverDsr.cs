/*
 * Copies an exchange result into MoneyData: Gold and Silver are overwritten with the returned
 * balances through Set, which saves and raises OnChanged. The scroll count goes to ScrollManager.
 */
using com.VelteRel.Games.TribalFight.Money.Data;
using com.VelteRel.Games.TribalFight.Money.Web.ExchangeGoldToSilver;
using com.VelteRel.Games.TribalFight.Scroll;

namespace com.VelteRel.Games.TribalFight.Money.DataSourceReaders
{
	public class ExchangeGoldToSilverDsr : DataSourceReaderCore
	{
		public ExchangeGoldToSilverDsr():base(typeof(ExchangeGoldToSilverResults))
		{
		}

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			MoneyData moneyData = data as MoneyData;
			ExchangeGoldToSilverResults results = source as ExchangeGoldToSilverResults;
			
			// If either cast fails, nothing is changed, including the scroll count.
			if (moneyData != null && results != null)
			{
				moneyData.Set(CurrencyType.Gold, results.Money.Gold);
				moneyData.Set(CurrencyType.Silver, results.Money.Silver);
				ScrollManager.I.SetNumberOfCollected(results.Money.Scroll);
			}
		}
	}
}
