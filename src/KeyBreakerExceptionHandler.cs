/*
 * Rejects a "breaker" choice while the fighter's Breaker is not activated. The key joins the
 * exclusion list, and a new key is drawn for the level without any excluded key.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class KeyBreakerExceptionHandler : KeyExceptionHandlerWrapper
{
    public KeyBreakerExceptionHandler(KeyExceptionHandler child)
        : base(child)
    {
    }
    
    protected override bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except)
    {
        if (keyName == "breaker" &&
            !Fighter.GetComponent<Breaker>().IsActivated)
        {
            except.Add(keyName);
            keyName = KeysProbabilityManager.I.GetKeyExcept(level, except.ToArray());
            return true;
        }
        return false;
    }
}
