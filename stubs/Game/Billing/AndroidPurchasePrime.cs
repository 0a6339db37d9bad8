// Stand-in for the game's Android store wrapper over the Prime31 billing plug-in: the server catalogue is listed as store products and every purchase answers unpaid.
using System;
using System.Collections.Generic;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Web.GetCatalogue;

public class AndroidPurchasePrime : IIap
{
    public event Action<List<IIapProduct>> ProductListReceivedEvent;

    public void RequestProductData(List<IAPItemData> catalogue)
    {
        var products = catalogue.ConvertAll<IIapProduct>(c => new Product(c));
        if (ProductListReceivedEvent != null)
            ProductListReceivedEvent(products);
    }

    public void PurchaseConsumableProduct(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback)
    {
        callback(false, "unpaid", transaction, purchaseCallback);
    }

    private class Product : IIapProduct
    {
        public Product(IAPItemData item)
        {
            ProductId = item.ExternalID;
            Price = item.Price;
            Amount = item.Amount;
            Title = item.Name;
        }

        public string ProductId { get; private set; }
        public string Price { get; private set; }
        public string CurrencyCode { get { return "USD"; } }
        public string Amount { get; private set; }
        public string Title { get; private set; }
    }
}
