/*
 * Reads an ExchangeResult into AccountData. It replaces both balances: Silver goes into Coins and
 * Gold goes into Real. Other source types are passed along to the child reader by the wrapper
 * base.
 */
using Privanor;
using com.VelteRel.Account.Web.Exchange;
using com.VelteRel.Account.Data;

namespace com.VelteRel.Account.DataSourceReaders
{
    public class ExchangeDsr : DataSourceReaderWrapper
    {
        public ExchangeDsr(IDataSourceReader childReader)
            : base(childReader, typeof(ExchangeResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
        {
            AccountData accountData = data as AccountData;
            ExchangeResult result = source as ExchangeResult;
            if (accountData != null && result != null)
            {
                accountData.Coins = result.Silver;
                accountData.Real = result.Gold; 
            }
        }
    }
}
