/*
 * Enroll reply; the "result" field carries the updated transaction for Read.
 */
using com.VelteRel.IAP.Web.InitPurchase;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.Enroll
{
    public class EnrollResponse : ResponseBase
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "result")]
        public TransactionResult Transaction;
    }
}
