/*
 * Shop arg that holds the currency to show. It hides the main menu when given a screen, restores
 * it on Close, and hands out the game's PurchaseModel.
 */
using com.VelteRel.IAP;
using Privanor;
using com.VelteRel.Games.TribalFight;
using com.VelteRel;

public class WindowShopArg : IWindowShopArg 
{
    #region Constructors

	private MainScreen _mainScreen;
	
    public WindowShopArg(MainScreen mainScreen, CurrencyType ct) {
		if(mainScreen != null)
		{
			_mainScreen = mainScreen;        
			_mainScreen.ShowMenu(false);
		}
		currencyType = ct;
    }
	
	private void OnProductListReceived()
	{
		
	}
	
    #endregion

    public PurchaseModel Purchase
	{
        
		get{return Game.Purchase;}
    }
	public CurrencyType currencyType
	{
		get;
		private set;
	}
    public void Close() {
		if(_mainScreen != null)
        	_mainScreen.ShowMenu(true);
    }

   
}
