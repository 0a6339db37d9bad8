/*
 * Request for the server's "cancel" method, answered by CancelPurchaseResponse.
 */
namespace com.VelteRel.IAP.Web.CancelPurchase
{
    public class CancelPurchaseRequest : PurchaseRequest
    {
        public CancelPurchaseRequest()
            : base(typeof(CancelPurchaseResponse))
        {
            Method = "cancel";
        }
    }
}
