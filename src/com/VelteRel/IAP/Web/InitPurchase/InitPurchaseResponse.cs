using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.InitPurchase
{
    /// <summary>
    /// The new transaction arrives under "result". It starts empty, because PurchaseDAO reads its
    /// id even when the call failed.
    /// </summary>
    public class InitPurchaseResponse : ResponseBase
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "result")]
        public TransactionResult Transaction = new TransactionResult();
    }
}
