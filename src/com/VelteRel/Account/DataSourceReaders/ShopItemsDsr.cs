/*
 * Replaces AccountData.ShopItems with the list from a GetShopItemsResult and leaves other fields
 * as they are. Any other source type goes on to the child reader.
 */
using com.VelteRel.Account.Data;
using com.VelteRel.Account.Web.CustomizationShop;
using Privanor;

namespace com.VelteRel.Account.DataSourceReaders
{
    internal class ShopItemsDsr : DataSourceReaderWrapper
    {
        public ShopItemsDsr(IDataSourceReader childReader)
            : base(childReader, typeof(GetShopItemsResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
        {
            AccountData accountData = data as AccountData;
            GetShopItemsResult results = source as GetShopItemsResult;
            if (results != null && accountData != null)
            {
                accountData.ShopItems = results.ShopItems;
            }
        }
    }
}
