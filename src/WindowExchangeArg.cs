/*
 * Holds the silver amount and the minimum for the exchange window, and computes gold at a fixed
 * rate of 0.01. Constructing it hides the main screen's menu, which stays hidden until Close shows
 * it again.
 */
using com.VelteRel;
using UnityEngine;

public class WindowExchangeArg : IWindowExchangeArg, IParameter
{
    private readonly MainScreen _mainScreen;
    private int _silverInExchange;
    private int _minAmountSilverInExchange;

    public WindowExchangeArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public void ToExchange()
    {
        
    }

    public void OpenShop()
    {
        WindowsManager.HideWindow<WindowExchange>();
        // The exchange window is hidden before the shop opens for silver, and the shop gets the
        // same main screen.
        WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(_mainScreen, CurrencyType.Silver), 0);
    }

    public void OpenTheExchange()
    {
        this._mainScreen.OpenExchengWeb();
    }

    public void SetSilverInExchang(int silver)
    {
        this._silverInExchange = silver;
    }

    public float Rate
    {
        get { return 0.01f; }
    }

    public int SilverInExchange
    {
        get { return this._silverInExchange; }
    }

    public int GoldAfterExchange
    {
        get
        {  
            // Example with a minimum of 5000: 4999 silver gives 0, and 12345 silver gives
            // RoundToInt(123.45), which is 123.
            return _silverInExchange < _minAmountSilverInExchange? 0 : Mathf.RoundToInt(this._silverInExchange*Rate);
        }
    }

    public int SilverRate
    {
        get
        {
            // 1 / 0.01f rounds to 100, so the labels read 100 silver for 1 gold.
            return Mathf.RoundToInt(1/Rate);
        }
    }

    public int GoldRate
    {
        get { return 1;  }
    }

    public void Close()
    {
        this._mainScreen.ShowMenu(true);
    }

    public void SetMinAmountSilverInExchange(int value)
    {
        _minAmountSilverInExchange = value;
    }
}
