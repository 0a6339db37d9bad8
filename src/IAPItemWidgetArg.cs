/*
 * Wraps one store product and walks it through the purchase steps of PurchaseModel. Buy starts
 * with InitPurchase, and each callback hands the transaction to the next step: purchase, then
 * consume. A failed purchase is cancelled instead. When consumption succeeds, finished
 * transactions are cleared, the profile is reloaded and the gold amount is logged. The properties
 * give the shop button its price text, title and availability.
 */
using System;
using com.VelteRel.Games.TribalFight.Money;
using Privanor;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using IFacebook.Common;
using IFacebook.Model;
using IFacebook.Request;
using com.VelteRel.Games.TribalFight;
using com.VelteRel;

public class IAPItemWidgetArg : IIAPItemWidgetArg 
{
    #region Fields

    private readonly IIapProduct _product;
    private readonly PurchaseModel _purchase;

    #endregion

    #region Constructors

    public IAPItemWidgetArg(string productId, PurchaseModel purchase) {
        _purchase = purchase;
        // Null when the catalog has no such id; IsAvailable reports false in that case.
        _product = _purchase.GetProduct(productId);
    }

    #endregion

    #region Implementations
    /// <summary>
    /// Passes the transaction straight to PurchaseProduct without looking at ok or error.
    /// </summary>
    private void OnInitializedPurchase(bool ok, string error, IIapTransaction transaction) {
        _purchase.PurchaseProduct(transaction, OnAipPurchased);
    }

    private void OnAipPurchased(bool ok, string error, IIapTransaction transaction) {
        if (ok) {
            _purchase.ConsumeProduct(transaction, OnEnrolled);
        } else {
            _purchase.CancelPurchase(error, transaction, null);
        }
    }

    private void OnValidated(bool ok, string error, IIapTransaction transaction) {
        if (ok) {
            _purchase.ConsumeProduct(transaction, OnEnrolled);
        } else {
            _purchase.CancelPurchase(error, transaction, null);
        }
    }

    private void OnEnrolled(bool ok, string error, IIapTransaction transaction) {
		if (ok) {
            
			// Runs only after a successful consume; _product.Amount must parse as an integer for
			// the log entry.
			_purchase.RemovedFinishedTransactions();
			Game.Profile.GetData();

			MoneyLog ml = new MoneyLog (0, int.Parse (_product.Amount),
			                             0, 0, 0,
			                             CharacterType.None,
			             				"Buy Gold", true, string.Empty, string.Empty, string.Empty);
			DevToDevManager.MoneyEvent(ml);	

        }
    }

    #endregion

    #region Implementation of IIAPItemWidgetArg

    public void Buy(CurrencyType currencyType) {

		if(currencyType == CurrencyType.Gold)
		{
			_purchase.InitPurchase(_product, OnInitializedPurchase);
		}
		if(currencyType == CurrencyType.Silver)
		{
			if (MoneyManager.I.Check(CurrencyType.Gold, int.Parse(_product.Price)))
			{
				MoneyManager.I.OnExchange+=OnExchangeHandler;
				MoneyManager.I.ExchangeGoldToSilver(int.Parse(_product.Price));
			}
		}

    }

	private void OnExchangeHandler(CurrencyType currencyType)
	{
		
		MoneyManager.I.OnExchange -= OnExchangeHandler;
	}

    #endregion

    #region Implementation of IWindowShopItem

    public bool IsAvailable {
        get {
            // True only when the product exists and the model reports no init, purchase,
            // validation or enroll stage in progress.
            return _product != null && !_purchase.IsInitPurchase && !_purchase.IsAipPurchase && !_purchase.IsValidated
                && !_purchase.IsEnrollPurchase;
        }
    }

    public string ButtonText {
        get {
            if(LocalizationManager.Language== LanguageName.China)
            	return _product.Price + " CNY";
    		// Outside China this keeps the part before the first comma and appends the upper-cased
    		// currency code: "4,99" with "usd" gives "4USD". In China the full price plus " CNY"
    		// is returned.
    		string[] prs=_product.Price.Split(new char[]{','});
			string pr=prs[0];
			return pr+_product.CurrencyCode.ToUpper();	
        }
    }

    public string TitleText 
	{
		get 
		{
			return LocalizationManager.Text("shop.coins.item.title");
		}
    }

    public string NameText {
        get {
            return _product.Title.Replace("(Brutal Souls)",
                string.Empty);
        }
    }

    #endregion
}
