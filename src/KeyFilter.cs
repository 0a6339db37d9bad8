/*
 * Chain of key filters: Check asks the child filter first and then this filter's Checker, so a key
 * passes only when every filter in the chain accepts it.
 */
using com.VelteRel.Games.TribalFight;
public abstract class KeyFilter {

    private KeyFilter _child;

    protected abstract bool Checker(IKey key);

    public KeyFilter() {

        _child = null;
    }

    public KeyFilter(KeyFilter child) {

        _child = child;
    }

    public bool Check(IKey key) {
        if (_child != null) {
            return _child.Check(key) && Checker(key);
        }
        else {
            return Checker(key);
        }
    }
}
