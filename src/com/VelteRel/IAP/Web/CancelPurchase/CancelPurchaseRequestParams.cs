/*
 * Cancel parameters: the transaction id and a free-text reason, added to identity and platform.
 */
using ElvaNia.Billing.Data;

namespace com.VelteRel.IAP.Web.CancelPurchase
{
    public class CancelPurchaseRequestParams : PurchaseRequestParams
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "id")]
        public string ID;

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "reason")]
        public string Reason;
    }
}
