/*
 * Rejects "right" when the fighters' distance is zero, excluding it and drawing another key for
 * the level; any other distance leaves the choice alone.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class KeyRightExceptionHandler : KeyExceptionHandlerWrapper
{
    public KeyRightExceptionHandler(KeyExceptionHandler child)
        : base(child)
    {
    }

    protected override bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except)
    {
        if (keyName == "right" && DistanceManager.I.Distance == 0)
        {
            except.Add(keyName);
            keyName = KeysProbabilityManager.I.GetKeyExcept(level, except.ToArray());
            return true;
        }
        return false;
    }
}
