/*
 * Argument for the no-money window, holding the message and the currency to shop for. Close hides
 * that window through the window manager.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowNoMoneyArg : IWindowNoMoney
{
    public WindowNoMoneyArg(string m, CurrencyType ct)
    {
        Msg = m;
        currencyType = ct;
    }

    public void Close()
    {
        WindowsManager.HideWindow<WindowNoMoney>();
    }

    public string Msg
    {
        get;
        private set;
    }

    public CurrencyType currencyType
    {
        get;
        private set;
    }
}
