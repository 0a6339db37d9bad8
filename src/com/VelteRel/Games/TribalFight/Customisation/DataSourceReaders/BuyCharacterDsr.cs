/*
 * Applies a character purchase response. It opens the character stored in
 * CustomisationData.BuyCharacter and overwrites gold, silver and the scroll count from the
 * returned balance.
 */
using com.VelteRel.Games.TribalFight.Customisation.Data;

using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;

namespace com.VelteRel.Games.TribalFight.Customisation.DataSourceReaders
{
    public class BuyCharacterDsr : DataSourceReaderWrapper
    {
        public BuyCharacterDsr(IDataSourceReader child) : base(child, typeof(Web.BuyCharacter.BuyCharacterResults)) { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var custom = data as CustomisationData;
            var ds = source as Web.BuyCharacter.BuyCharacterResults;

            // Checks BuyCharacter, not Character. If no purchased character is recorded, neither
            // the Open call nor the balance update happens.
            if (custom != null && custom.BuyCharacter != null && ds != null)
            {
                custom.BuyCharacter.Open();

                MoneyManager.I.Set(CurrencyType.Gold, ds.Money.Gold);
                MoneyManager.I.Set(CurrencyType.Silver, ds.Money.Silver);

                ScrollManager.I.SetNumberOfCollected(ds.Money.Scroll);
            }
        }
    }
}
