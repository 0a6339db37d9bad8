/*
 * Applies an avatar purchase response. It wraps a child reader and handles AvatarBuyResults: it
 * sets the selected character's avatar index from the returned avatar level, then overwrites gold,
 * silver and the scroll count with the returned balance.
 */
using com.VelteRel.Games.TribalFight.Customisation.Data;

using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;

namespace com.VelteRel.Games.TribalFight.Customisation.DataSourceReaders
{
    public class AvatarBuyDsr : DataSourceReaderWrapper
    {
        public AvatarBuyDsr(IDataSourceReader child) : base(child, typeof(Web.AvatarBuy.AvatarBuyResults)) {}

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var custom      = data as CustomisationData;
            var ds          = source as Web.AvatarBuy.AvatarBuyResults;

            if (custom != null && custom.Character != null && ds != null)
            {
                // The returned level is one above the index: level 3 gives SetAvatarIndex(2).
                custom.Character.SetAvatarIndex(ds.Avatar.Level - 1);

                MoneyManager.I.Set(CurrencyType.Gold,   ds.Money.Gold);
                MoneyManager.I.Set(CurrencyType.Silver, ds.Money.Silver);

                ScrollManager.I.SetNumberOfCollected    (ds.Money.Scroll);
            }
        }
    }
}
