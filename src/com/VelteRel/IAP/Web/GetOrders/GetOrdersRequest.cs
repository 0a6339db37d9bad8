/*
 * getOrders request; the default Parameters set here is replaced when a caller uses an object
 * initializer, as PurchaseDAO does.
 */
using com.VelteRel.IAP.Web;
using ElvaNia.Billing.Data;

namespace com.VelteRel.IAP.Web.GetOrders
{
	public class GetOrdersRequest : PurchaseRequest
	{
		public GetOrdersRequest()
			: base(typeof(GetOrdersResponse))
		{
            Parameters = new PurchaseRequestParams();
			Method = "getOrders";
		}
	}
}
