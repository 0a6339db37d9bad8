/*
 * Argument for the map window: constructing it switches to Training mode and hides the main menu,
 * and Close shows the menu again.
 */
using com.VelteRel;
using com.VelteRel.Configuration;
using com.VelteRel.Games.TribalFight;
using UnityEngine;
using com.VelteRel.Matching;

public class WindowMapsArg : IWindowMapsArg
{
    private readonly MainScreen _mainScreen;
    public WindowMapsArg(MainScreen mainScreen)
    {
        GameController.Mode = GameMode.Training;
        this._mainScreen = mainScreen;
       this._mainScreen.ShowMenu(false);
    }
    
    public void Close()
    {
        _mainScreen.ShowMenu(true);
    }

   
}
