using com.VelteRel.IAP.Web.InitPurchase;

namespace com.VelteRel.IAP.Web.GetOrders
{
    /// <summary>
    /// The order the server returns for getOrders; it has the shape of TransactionResult, which
    /// LoadOrdersDsr reads it as.
    /// </summary>
    public class TransactiosResult : TransactionResult
    {
    }
}
