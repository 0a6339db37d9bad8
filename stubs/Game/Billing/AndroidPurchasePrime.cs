// Stand-in for the Android billing store behind IIap: it lists the catalogue it is given and answers every purchase unpaid.
using System;
using System.Collections.Generic;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetCatalogue;

public class AndroidPurchasePrime : IIap
{
    private static bool _payNext;

    public event Action<List<IIapProduct>> ProductListReceivedEvent;

    /// <summary>
    /// For tests only: the next purchase is paid instead of cancelled.
    /// </summary>
    public static void PayNextPurchase()
    {
        _payNext = true;
    }

    public void RequestProductData(List<IAPItemData> catalogue)
    {
        var products = catalogue.ConvertAll(item => (IIapProduct)new Product(item));
        if (ProductListReceivedEvent != null)
            ProductListReceivedEvent(products);
    }

    public void PurchaseConsumableProduct(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback)
    {
        bool paid = _payNext;
        _payNext = false;
        var data = transaction as TransactionData;
        if (paid && data != null)
        {
            data.Receipt = "stand-in receipt " + data.ID;
            data.OriginalJson = "{\"orderId\":\"" + data.ID + "\",\"productId\":\"" + data.ProductID + "\"}";
        }
        callback(paid, paid ? null : "cancelled", transaction, purchaseCallback);
    }

    private class Product : IIapProduct
    {
        public Product(IAPItemData item)
        {
            ProductId = item.ExternalID;
            Price = item.Price;
            // Every product is priced in USD here, while Google Play reports each product in the
            // currency of the user's store.
            CurrencyCode = "USD";
            Amount = item.Amount;
            Title = item.Name;
        }

        public string ProductId { get; private set; }
        public string Price { get; private set; }
        public string CurrencyCode { get; private set; }
        public string Amount { get; private set; }
        public string Title { get; private set; }
    }
}
