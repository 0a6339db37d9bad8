/*
 * Base link of a key-exception handler chain that either repeats itself or passes the call on to
 * its child.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using System.Collections.Generic;

public abstract class KeyExceptionHandlerWrapper : KeyExceptionHandler {

    private bool _isSubscribed;

    protected abstract bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except);

    public KeyExceptionHandlerWrapper(KeyExceptionHandler child) {

        Child = child;
        Root = this;
    }

    public override void Handle(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except) {

        // A true result restarts at Root, which the constructor sets to this wrapper, so Handler
        // runs again until it returns false; the call then goes to Child.
        if (Handler(Fighter, level, ref keyName, ref except) == true) {
            Root.Handle(Fighter, level, ref keyName, ref except);
        }
        else {
            Child.Handle(Fighter, level, ref keyName, ref except);
        }
    }
}
