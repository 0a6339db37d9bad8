/*
 * Reader for TransactionResult that records a new TransactionData in a TransactionsDatabase only
 * when no current TransactionData exists; otherwise the database is left as it is.
 */
using com.VelteRel.Debug;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetOrders;
using com.VelteRel.IAP.Web.InitPurchase;

namespace com.VelteRel.IAP.DataSourceReaders
{
	public class TransactionDsr : DataSourceReaderCore
	{
		public TransactionDsr() : base(typeof (TransactionResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var database = data as TransactionsDatabase;
			var transactionResult = source as TransactionResult;
			// The callback parameter is ignored, so callers get no result object from this reader.
			if(database != null && transactionResult != null)
			{
				TransactionData transaction = database.CurrentTransaction as TransactionData;
				
				if (transaction == null)
				{
					// The id, product id, product name and quantity are copied straight from the
					// result.
					transaction = new TransactionData(transactionResult.ID, transactionResult.ProductID, transactionResult.ProductName, transactionResult.ProductQuant);
					database.Add(transaction);
				}
			}
		}
	}
}
