/*
 * Base for chained key handlers: when Handler returns false, the key is passed to the next handler
 * in the chain.
 */
using com.VelteRel.Games.TribalFight;
public abstract class ScreenKeyHandlerWrapper : IScreenKeyHandler {
    private IScreenKeyHandler _child;

    public ScreenKeyHandlerWrapper( IScreenKeyHandler child ) {
        _child = child;
    }

    public void Handle( ScreenKey key ) {
        if ( !Handler( key ) )
        {
            _child.Handle( key );
        }
    }

    protected abstract bool Handler( ScreenKey key );
}
