using System;
using System.Collections.Generic;
using com.VelteRel.IAP.Web.GetCatalogue;

namespace com.VelteRel.IAP
{
    /// <summary>
    /// The store: it lists the server's catalogue as store products and buys a consumable one.
    /// </summary>
    public interface IIap
    {
        event Action<List<IIapProduct>> ProductListReceivedEvent;

        void RequestProductData(List<IAPItemData> catalogue);

        void PurchaseConsumableProduct(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback);
    }
}
