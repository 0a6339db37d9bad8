/*
 * Terminal handler that answers a fighter's strike by making the opponent play a hit reaction, or
 * a defenced reaction when the opponent's Defence is on.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Actions;

public class BoxActionHandlerCore: IActionHandler
{
    public BoxActionHandlerCore()
    { }

    public void Handle(IFighter fighter, ActionData actionData)
    {
        ImpactHistory impactHistory = fighter.Root.GetComponent<ImpactHistory>();
        // Takes the newest impact history entry when the fighter has that component, and its
        // LastAction otherwise.
        ActionType lastAction = (impactHistory != null) ? impactHistory[impactHistory.Count - 1] : fighter.LastAction;

        // Throws and deaths make the opponent react no further here.
        if (lastAction == ActionType.throwing || lastAction == ActionType.die) { return; }
        
        IFighter opponent = Fighters.I.GetOpponentFor(fighter);
        ActionType opponentType = (opponent.Root.GetComponent<Defence>().IsActivated) ? ActionType.defenced : ImpactsConfig.I.GetImpact(lastAction).Hit;
        AnimationActionType opponentAnimationType = ActionAnimationRelationsConfig.I.GetAnimation(opponentType);

        // A dead opponent is never made to react.
        if (opponent.Action == ActionType.die) { return; }

        opponent.DoAction(new ActionData(opponentType,
                                                        new AttributeAnimation(opponentAnimationType)));
    }


}
