/*
 * Keeps "throw" only at zero distance against an opponent whose defence is active.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class KeyThrowExceptionHandler : KeyExceptionHandlerWrapper
{
    public KeyThrowExceptionHandler(KeyExceptionHandler child)
        : base(child)
    {
    }
    
    protected override bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except)
    {
        if (keyName == "throw")
        {
            // Otherwise, for example at distance 1 or against an undefended opponent, the key is
            // excluded and another drawn for the level.
            if (DistanceManager.I.Distance != 0 ||
                !Fighters.I.GetOpponentFor(Fighter).GetComponent<Defence>().IsActivated)
            {
                except.Add(keyName);
                keyName = KeysProbabilityManager.I.GetKeyExcept(level, except.ToArray());
                return true;
            }
        }
        return false;
    }
}
