/*
 * Orders reply; "result" is handed to Read on success.
 */
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.GetOrders
{
    public class GetOrdersResponse : ResponseBase
    {
        [Pathfinding.Serialization.JsonFx.JsonName(Name = "result")]
        public TransactiosResult Result;
    }
}
