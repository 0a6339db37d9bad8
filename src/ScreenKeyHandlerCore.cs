/*
 * Ends the handler chain and does nothing with unclaimed keys.
 */
using com.VelteRel.Games.TribalFight;
public class ScreenKeyHandlerCore : IScreenKeyHandler {
    public void Handle( ScreenKey key ) { }
}
