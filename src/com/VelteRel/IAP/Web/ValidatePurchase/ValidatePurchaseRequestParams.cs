/*
 * Parameters of validatePurchase, serialized by JsonFx: the order id goes under "id" and the store
 * receipt under "attrs.receipt".
 */
namespace com.VelteRel.IAP.Web.ValidatePurchase
{
    public class ValidatePurchaseRequestParams : PurchaseRequestParams
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "id")]
        public string ID;

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "attrs")]
        public Attributes Attrs;

        public class Attributes
        {
            [Pathfinding.Serialization.JsonFx.JsonName(Name = "receipt")]
            public string Receipt;
        }
    }
}
