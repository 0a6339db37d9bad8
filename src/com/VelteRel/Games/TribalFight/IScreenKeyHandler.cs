/*
 * Handles a single ScreenKey input.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IScreenKeyHandler
    {
        void Handle(ScreenKey key);
    }
}
