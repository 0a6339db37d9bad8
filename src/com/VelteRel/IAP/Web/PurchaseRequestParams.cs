/*
 * Fields sent with every purchase request: the caller's identity and the platform code under key
 * "platf".
 */
using com.VelteRel.Web;
using ElvaNia.Billing.Data;

namespace com.VelteRel.IAP.Web
{
    public class PurchaseRequestParams : RequestParamsBase
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "identity")]
        public string Identity;

        [Pathfinding.Serialization.JsonFx.JsonName(Name = "platf")]
        public string PlatformType;
    }
}
