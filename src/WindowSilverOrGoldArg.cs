/*
 * Argument for the league-choice window. It hides the main menu on construction and shows it again
 * on Close, which the window calls from its Hide.
 */
using com.VelteRel;
using UnityEngine;

public class WindowSilverOrGoldArg : IWindowSilverOrGoldArg
{
    private readonly MainScreen _mainScreen;
    
	public WindowSilverOrGoldArg(MainScreen mainScreen)
	{
		_mainScreen = mainScreen;
		_mainScreen.ShowMenu(false);
    }

    #region IWindowMatchingRandomEnemyArg implementation
    public void Start(CurrencyType currencyType)
    {
        if (currencyType == CurrencyType.Silver)
        {

        }
        else
        if (currencyType == CurrencyType.Gold)
        {

        }
	}
	
	public void Close()
	{
		_mainScreen.ShowMenu(true);
	}
	#endregion
}
