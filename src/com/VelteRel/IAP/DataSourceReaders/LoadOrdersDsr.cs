/*
 * Reader that builds a TransactionData from a TransactionResult and adds it to a
 * TransactionsDatabase when the database has no current TransactionData.
 */
using com.VelteRel.Debug;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetOrders;
using com.VelteRel.IAP.Web.InitPurchase;

namespace com.VelteRel.IAP.DataSourceReaders
{
	public class LoadOrdersDsr : DataSourceReaderCore
	{
		public LoadOrdersDsr() : base(typeof (TransactiosResult))
		{
		}

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var database = data as TransactionsDatabase;
			var transactionResult = source as TransactionResult;
			// The callback is never invoked, and a missing database or result leaves everything
			// unchanged.
			if(database != null && transactionResult != null)
			{
				// The as-cast makes a current transaction of any other type count as absent, so a
				// new one is added in that case too.
				TransactionData transaction = database.CurrentTransaction as TransactionData;
				
				if (transaction == null)
				{
					transaction = new TransactionData(transactionResult.ID, transactionResult.ProductID, transactionResult.ProductName, transactionResult.ProductQuant);
					database.Add(transaction);
				}
			}
		}
	}
}
