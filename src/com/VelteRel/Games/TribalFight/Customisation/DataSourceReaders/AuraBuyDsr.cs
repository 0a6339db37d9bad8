/*
 * Applies an aura purchase response. It wraps a child reader and handles AuraBuyResults: it sets
 * the selected character's aura index from the returned aura level, then overwrites the gold and
 * silver balances and the collected scroll count with the values from the response.
 */
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.Customisation.Data;

using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;

namespace com.VelteRel.Games.TribalFight.Customisation.DataSourceReaders
{
    public class AuraBuyDsr : DataSourceReaderWrapper
    {
        public AuraBuyDsr(IDataSourceReader child) : base(child, typeof(Web.AuraBuy.AuraBuyResults)) {}

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var custom      = data as CustomisationData;
            var ds          = source as Web.AuraBuy.AuraBuyResults;

            // If the data or source has another type, or no character is selected, nothing is
            // applied, including the balances.
            if (custom != null && custom.Character != null && ds != null)
            {
                DebugManager.Log("ds.Aura.Level = " + ds.Aura.Level);
                // The server's aura level is used as the index unchanged, unlike the avatar
                // reader, which subtracts one.
                custom.Character.SetAuraIndex(ds.Aura.Level);

                MoneyManager.I.Set(CurrencyType.Gold,   ds.Money.Gold);
                MoneyManager.I.Set(CurrencyType.Silver, ds.Money.Silver);

                ScrollManager.I.SetNumberOfCollected    (ds.Money.Scroll);
            }
        }
    }
}
