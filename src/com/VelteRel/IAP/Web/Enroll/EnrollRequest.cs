/*
 * Request for the server's "enrollPurchase" method, answered by EnrollResponse.
 */
using ElvaNia.Billing.Data;

namespace com.VelteRel.IAP.Web.Enroll
{
    public class EnrollRequest : PurchaseRequest
	{
        public EnrollRequest()
            : base(typeof(EnrollResponse))
        {
            Method = "enrollPurchase";
        }
	}
}
