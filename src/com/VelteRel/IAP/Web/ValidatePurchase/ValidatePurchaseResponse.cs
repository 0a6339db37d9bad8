using com.VelteRel.IAP.Web.InitPurchase;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.ValidatePurchase
{
    /// <summary>
    /// The checked transaction arrives under "result".
    /// </summary>
    public class ValidatePurchaseResponse : ResponseBase
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "result")]
        public TransactionResult Transaction;
    }
}
