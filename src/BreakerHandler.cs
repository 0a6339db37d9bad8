/*
 * Handles a fighter whose last action is die and passes every other action down the chain. It
 * clears the impact history, and the opponent reacts only when the distance is zero. The reaction
 * is defenced if the opponent's Defence is on; otherwise it is the hit that ImpactsConfig maps to
 * die. The die action is consumed whether or not the opponent reacts.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Actions;


public class BreakerHandler: ActionHandlerWrapper
{
	public BreakerHandler(IActionHandler child): base(child)
	{
	}
	
    // --
    protected override bool Handler(IFighter fighter, ActionData actionData)
    {
        ImpactHistory impactHistory = fighter.Root.GetComponent<ImpactHistory>();
        ActionType lastAction = (impactHistory != null) ? impactHistory[impactHistory.Count - 1] : fighter.LastAction;

        IFighter opponent = Fighters.I.GetOpponentFor(fighter);       

        if (lastAction == ActionType.die)
        {
            // Cleared before the distance check, so the history resets even when no reaction
            // follows.
            if (impactHistory != null) { impactHistory.Clear(); }
			// At any non-zero distance the die action is still consumed, and nothing reaches the
			// child.
			if( DistanceManager.I.Distance != 0 )return true;

            ActionType opponentType = (Fighters.I.GetOpponentFor(fighter).GetComponent<Defence>().IsActivated) ? ActionType.defenced : ImpactsConfig.I.GetImpact(lastAction).Hit;
            // The filter only accepts animation variants that depend on the opponent and whose
            // Opponent equals this fighter's character type.
            AnimationActionType opponentAnimationType = ActionAnimationRelationsConfig.I.GetAnimation(opponentType,
                                                                                delegate(ActionAnimationRelationsConfig.ActionAnimationRelation.Dependence dependence)
                                                                                {
                                                                                    if (dependence.Type == ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceType.Opponent)
                                                                                    {
                                                                                        ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromOpponent from = (ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromOpponent)dependence;
                                                                                        if (from.Opponent == fighter.Data.CharacterType)
                                                                                        { return true; }
                                                                                    }
                                                                                    return false;
                                                                                });

			opponent.DoAction(new ActionData(opponentType,
                                                        new AttributeAnimation(opponentAnimationType)));
            return true;
        }
        // Any last action other than die goes on to the child handler.
        return false;
    }
}
