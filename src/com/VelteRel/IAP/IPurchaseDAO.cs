/*
 * Server side of purchases: it opens, validates, enrolls and cancels orders and loads the
 * catalogue and past orders. Each call answers through PurchaseDaoAsyncCallback and hands the
 * caller's purchaseCallback back unchanged, so one callback can follow a purchase across several
 * steps.
 */
using System.Collections.Generic;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetCatalogue;

namespace com.VelteRel.IAP
{
    public interface IPurchaseDAO
    {
        TransactionsDatabase TransactiosDatabase { get; }

        void InitPurchase(IIapProduct product, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null);

        void CancelPurchase(string reason, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null);

        void LoadProductData(PurchaseDaoAsyncCallback<List<IAPItemData>> callback);

        void LoadOrders(PurchaseDaoAsyncCallback<List<IIapTransaction>> callback);

        void Validate(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null);

        void Enroll(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null);
    }
}
