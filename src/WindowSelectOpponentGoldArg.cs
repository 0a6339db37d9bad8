/*
 * Arg for the opponent-selection window: it hides the main menu when created, restores it on
 * Close, and sends the friends and random choices to the friends screen or to character selection.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;

public class WindowSelectOpponentGoldArg : IWindowSelectOpponentArg {
    private readonly MainScreen _mainScreen;

    public WindowSelectOpponentGoldArg(MainScreen mainScreen) {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    #region Friends

    public void StartFriends() {
        _mainScreen.OpenFriends();
    }
    #endregion


    public void StartRandom() {
        WindowsManager.ShowWindow<WindowSelectCharacter>(
            new WindowSelectCharacterArg(_mainScreen, null), 0);

    }

    public void Close() {
        _mainScreen.ShowMenu(true);
    }


}
