namespace com.VelteRel.IAP.Web.ValidatePurchase
{
    /// <summary>
    /// Sends the store receipt of an order for the server to check.
    /// </summary>
    public class ValidatePurchaseRequest : PurchaseRequest
    {
        public ValidatePurchaseRequest()
            : base(typeof(ValidatePurchaseResponse))
        {
            Method = "validatePurchase";
        }
    }
}
