/*
 * Request for the server's "getCatalogue" method, answered by GetCatalogueResponse.
 */
using ElvaNia.Billing.Data;

namespace com.VelteRel.IAP.Web.GetCatalogue
{
    public class GetCatalogueRequest : PurchaseRequest
    {
        public GetCatalogueRequest()
            : base(typeof(GetCatalogueResponse))
        {
            Method = "getCatalogue";
        }
    }
}
