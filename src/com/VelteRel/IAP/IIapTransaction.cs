/*
 * Read-only view of a purchase: its ids, store receipt, raw JSON and server state.
 */
using com.VelteRel.IAP.Data;

namespace com.VelteRel.IAP
{
    public interface IIapTransaction
    {
        string ID { get; }
        string ProductID { get; }
        string Receipt { get; }
        string OriginalJson { get; }
        PurchaseTransactionState State { get; }
    }
}
