/*
 * Applies an unlock result: for each id in an UnlockResults source, the matching item in an
 * ItemsCollection is unlocked. Unlocking only clears the lock, and availability and equipment stay
 * as they were. A later Available call is still needed before the item can be equipped.
 */
using com.VelteRel.Games.TribalFight.Items.Web.Unlock;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Items.DataSourceReaders
{
    public class ItemsUnlockDsr : DataSourceReaderWrapper
    {
        public ItemsUnlockDsr ( IDataSourceReader childReader )
            : base ( childReader, typeof( UnlockResults ) )
        { }

        protected override void ReadCore<T> ( IData data, T source, DataSourceReaderCallback callback = null )
        {
            ItemsCollection itemsCollection = data as ItemsCollection;
            UnlockResults unlockResults = source as UnlockResults;

            if ( itemsCollection != null && unlockResults != null )
            {
                itemsCollection.Get( new int[] { } );

                Item curItem;
                // Unknown ids are skipped, and items already unlocked are left alone with no save
                // write or event.
                foreach ( int id in unlockResults.Items )
                {
                    curItem = itemsCollection.Get( id );
                    if ( curItem != null )
                        curItem.Unlock ();
                }
            }
        }
    }
}
