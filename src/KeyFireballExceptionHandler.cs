/*
 * Rejects a "fireball" choice while the fighter's Fireball is not activated, adding it to the
 * exclusions and drawing a replacement for the level.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class KeyFireballExceptionHandler : KeyExceptionHandlerWrapper
{
    public KeyFireballExceptionHandler(KeyExceptionHandler child) 
        : base(child)
    {
    }
    protected override bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except)
    {
        if (keyName == "fireball" &&
            !Fighter.GetComponent<Fireball>().IsActivated)
        {
            except.Add(keyName);
            keyName = KeysProbabilityManager.I.GetKeyExcept(level, except.ToArray());
            return true;
        }
        return false;
    }
}
