/*
 * Silver variant of the opponent-selection arg: it hides the main menu when created, shows it
 * again on Close, and sends the friends choice to the main screen.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.AsynchPvP;

public class WindowSelectOpponentSilverArg : IWindowSelectOpponentArg {

    private readonly MainScreen _mainScreen;


    public WindowSelectOpponentSilverArg(MainScreen mainScreen) {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }



    #region Friends

    public void StartFriends() {
        _mainScreen.OpenFriends();
    }

    #endregion


    public void StartRandom() {

    }



    public void Close() {
        _mainScreen.ShowMenu(true);
    }
}
