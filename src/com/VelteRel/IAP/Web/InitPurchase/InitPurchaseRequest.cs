namespace com.VelteRel.IAP.Web.InitPurchase
{
    /// <summary>
    /// Opens an order on the server before the store purchase.
    /// </summary>
    public class InitPurchaseRequest : PurchaseRequest
    {
        public InitPurchaseRequest()
            : base(typeof(InitPurchaseResponse))
        {
            Method = "initPurchase";
        }
    }
}
