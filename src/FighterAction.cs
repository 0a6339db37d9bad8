/*
 * Base for fighter wrappers that stand for one triggerable move; each subclass puts its move in
 * Do.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;

public abstract class FighterAction: FighterWrapper
{
    public abstract void Do();

    // --
    protected FighterAction(IFighter childHandler)
        :base(childHandler) 
    { }
}
