/*
 * Rejects "left" and draws a replacement for the level in two cases: when DistanceManager reports
 * the fighter at its end, or when the opponent has zero points to its end and the fighter exactly
 * one.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class KeyLeftExceptionHandler : KeyExceptionHandlerWrapper
{
    public KeyLeftExceptionHandler(KeyExceptionHandler child)
        : base(child)
    {
    }

    protected override bool Handler(IFighter Fighter, AiLevel level, ref string keyName, ref List<string> except)
    {
        if (keyName == "left")
        {
            if (DistanceManager.I.IsEnd(Fighter) || (DistanceManager.I.PointsToEnd(Fighters.I.GetOpponentFor(Fighter)) == 0 && DistanceManager.I.PointsToEnd(Fighter) == 1))
            {
                except.Add(keyName);
                keyName = KeysProbabilityManager.I.GetKeyExcept(level, except.ToArray());
                return true;
            }
        }
        return false;
    }
}
