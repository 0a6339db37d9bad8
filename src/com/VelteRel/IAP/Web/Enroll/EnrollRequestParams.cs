/*
 * Enroll parameters: the transaction id plus the store's original JSON for it.
 */
using ElvaNia.Billing.Data;

namespace com.VelteRel.IAP.Web.Enroll
{
    public class EnrollRequestParams : PurchaseRequestParams
	{
		[Pathfinding.Serialization.JsonFx.JsonName(Name = "id")]
		public string ID;

		[Pathfinding.Serialization.JsonFx.JsonName(Name = "originalJson")]
		public string OriginalJson;
	}
}
