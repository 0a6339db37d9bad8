/*
 * Chain link that reacts to a fighter's fireball. When the fighter's current action is FireBall or
 * FireBallHit, the opponent is made to play a reaction and the chain stops; any other action goes
 * on to the child handler. The reaction type is defencedFromDistance if the opponent's Defence is
 * active, otherwise the Hit that ImpactsConfig lists for the fireball action, and its animation is
 * looked up in ActionAnimationRelationsConfig. No distance is checked here, so the reaction is
 * sent at any range.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Actions;

/// <summary>
/// Handles fireball actions by the fighter's current Action, not by the impact history.
/// </summary>
public class FireballHandler: ActionHandlerWrapper
{
    public FireballHandler(IActionHandler child): base(child)
    { }
	
	
    protected override bool Handler(IFighter fighter, ActionData actionData)
    {
        ImpactHistory impactHistory = fighter.Root.GetComponent<ImpactHistory>();
		ActionType lastAction = fighter.Action;	
        
        
        // Both the cast and the hit state match, and GetImpact is then given whichever of the two
        // the fighter is currently in.
        if (lastAction == ActionType.FireBall || lastAction == ActionType.FireBallHit)
        {
            IFighter opponent = Fighters.I.GetOpponentFor(fighter);       
            
            // A blocked fireball uses defencedFromDistance rather than the close-range defenced
            // reaction.
            ActionType opponentType = (Fighters.I.GetOpponentFor(fighter).GetComponent<Defence>().IsActivated) ? ActionType.defencedFromDistance : ImpactsConfig.I.GetImpact(lastAction).Hit;
            // The reaction animation is chosen by the attacker's character, as in the other
            // opponent reactions.
            AnimationActionType opponentAnimationType = ActionAnimationRelationsConfig.I.GetAnimation(opponentType,
                                                                                delegate(ActionAnimationRelationsConfig.ActionAnimationRelation.Dependence dependence)
                                                                                {
                                                                                    // The filter accepts only an Opponent dependence
                                                                                    // whose Opponent equals the attacker's
                                                                                    // CharacterType; every other dependence returns
                                                                                    // false.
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
            // Returning true ends the chain, so handlers nested inside this one never see the
            // fireball.
            return true;
        }
        // Any other current action is passed on to the child unchanged.
        return false;
    }
}
