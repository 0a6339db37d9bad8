/*
 * Applies an equip result: every item in the collection is unequipped, then each id in the result
 * is equipped. Afterwards the equipped set matches the result's list, as far as the items are
 * available. Nothing happens unless the data is an ItemsCollection and the source an EquipResults.
 */
using com.VelteRel.Games.TribalFight.Items.Web.Buy;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.Items.Web.Equip;

namespace com.VelteRel.Games.TribalFight.Items.DataSourceReaders
{
    public class ItemsEquipDsr : DataSourceReaderWrapper
    {
        /// <summary>
        /// Passes the child reader and the EquipResults type to the wrapper base.
        /// </summary>
        public ItemsEquipDsr ( IDataSourceReader childReader )
            : base ( childReader, typeof( EquipResults ) )
        { }

        protected override void ReadCore<T> ( IData data, T source, DataSourceReaderCallback callback = null )
        {
            ItemsCollection itemsCollection = data as ItemsCollection;
            EquipResults equipResults = source as EquipResults;

            if ( itemsCollection != null && equipResults != null )
            {
                itemsCollection.Get( new int[] { } );
                // Walks the collection's own enumerator; Unequip leaves unavailable items as they
                // are.
                foreach ( Item item in itemsCollection )
                    item.Unequip ();

                Item curItem;
                // Ids not found are skipped, and Equip ignores items that are not available.
                foreach ( int id in equipResults.Items )
                {
                    curItem = itemsCollection.Get( id );
                    if ( curItem != null )
                        curItem.Equip ();
                }

            }
        }
    }
}
