/*
 * End of a key-exception handler chain: it has no child, and Handle leaves keyName and except
 * unchanged.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using System.Collections.Generic;

public class KeyExceptionHandlerCore : KeyExceptionHandler {

    public KeyExceptionHandlerCore() {

        Child = null;
    }

    public override void Handle(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except) {

    }
}
