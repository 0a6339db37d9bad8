/*
 * Applies a purchase result when the data is an ItemsCollection and the source a BuyItemResults.
 * Each bought item is unlocked and made available, and the gold, silver and scroll counts from the
 * result's Money block go to the money and scroll managers. With any other pair of types nothing
 * happens.
 */
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.Items.Web.Buy;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;

namespace com.VelteRel.Games.TribalFight.Items.DataSourceReaders
{
    /// <summary>
    /// Reader запроса в сеть. Вычитывает необходимые данные
    /// </summary>
    public class ItemBuyDsr : DataSourceReaderCore
    {
        public ItemBuyDsr()
            : base( typeof( BuyItemResults ) )
        { }

        protected override void ReadCore<T>( IData data, T source, DataSourceReaderCallback callback = null )
        {
            ItemsCollection itemsCollection = data as ItemsCollection;
            BuyItemResults buyItemResults = source as BuyItemResults;

            if (itemsCollection != null && buyItemResults != null) {
                // Ids not in the collection are skipped by Get.
                Item[] items = itemsCollection.Get( buyItemResults.Items );
                foreach (Item item in items) {
                    // Unlock must come first, because Available does nothing while the item is
                    // locked.
                    item.Unlock();
                    item.Available();
                }
                MoneyManager.I.Set( CurrencyType.Gold, buyItemResults.Money.Gold );
                MoneyManager.I.Set( CurrencyType.Silver, buyItemResults.Money.Silver );
                ScrollManager.I.SetNumberOfCollected( buyItemResults.Money.Scroll );
            }
        }
    }
}
