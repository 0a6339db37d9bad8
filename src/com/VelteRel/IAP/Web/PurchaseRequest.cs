/*
 * Shared base for purchase requests: all use one endpoint path and differ by Method.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web
{
    public class PurchaseRequest : RequestBase
    {
        internal PurchaseRequest(Type responseType)
            :base("/api/v1/purchase", responseType)
        {
        }
    }
}
