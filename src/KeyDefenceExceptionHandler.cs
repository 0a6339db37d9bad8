/*
 * Replaces "defence" with "empty" while the fighter's defence is already active; unlike the other
 * handlers it draws no replacement key.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class KeyDefenceExceptionHandler : KeyExceptionHandlerWrapper
{
    public KeyDefenceExceptionHandler(KeyExceptionHandler child)
        : base(child)
    {
    }

    protected override bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except)
    {
        if (keyName == "defence" &&
            Fighter.Root.GetComponent<Defence>().IsActivated)
        {
            keyName = "empty";
            return true;
        }
        return false;
    }
}
