/*
 * Chain link that answers a throw. It reads the newest recorded impact, or LastAction when the
 * fighter has no ImpactHistory, and if that is throwing it clears the history, turns off an active
 * opponent Defence and makes the opponent play the throwing Hit from ImpactsConfig, then stops the
 * chain. Other actions pass to the child. Unlike the fireball and breaker handlers, the Defence
 * state never changes the reaction type, and no distance is checked.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Actions;

/// <summary>
/// Makes the opponent react to a throw; throws cannot be blocked.
/// </summary>
public class ThrowHandler: ActionHandlerWrapper
{
	public ThrowHandler(IActionHandler child): base(child)
	{}
	
    // --
    protected override bool Handler(IFighter fighter, ActionData actionData)
    {
        ImpactHistory impactHistory = fighter.Root.GetComponent<ImpactHistory>();
		// With the component present, the last entry (Count - 1) is read, so the history must hold
		// at least one impact when this runs.
		ActionType lastAction = (impactHistory != null) ? impactHistory[impactHistory.Count - 1] : fighter.LastAction;

        if (lastAction == ActionType.throwing)
        {
            // Clears the history so the same throw is not handled again on a later action.
            if (impactHistory != null) { impactHistory.Clear(); }

            ActionType opponentType = ImpactsConfig.I.GetImpact(lastAction).Hit;
            // The animation is matched to the attacker's CharacterType through an Opponent
            // dependence, as in the other reaction handlers.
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

            // A throw breaks the block: the opponent's Defence is switched off and listeners are
            // notified before the hit plays.
            if (Fighters.I.GetOpponentFor(fighter).GetComponent<Defence>().IsActivated)
            {
                Fighters.I.GetOpponentFor(fighter).GetComponent<Defence>().Deactivet();
            }
            Fighters.I.GetOpponentFor(fighter).DoAction(new ActionData(opponentType,
                                                        new AttributeAnimation(opponentAnimationType)));
            // Returning true means the child never sees a throw; a BoxActionHandlerCore child
            // would ignore it anyway.
            return true;
        }
        // Non-throw actions leave the history intact for later handlers.
        return false;
    }
}
