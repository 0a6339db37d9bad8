/*
 * Reads the last action the same way as the other reaction handlers: the newest impact history
 * entry if present, otherwise LastAction. While the step condition holds and that action is a weak
 * punch, it clears the history, makes the opponent play the configured hit reaction, completes the
 * current step, advances the tutorial and consumes the action. Every other case goes to the child
 * handler.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Actions;

/// <summary>
/// Tutorial step hook: while the first tutorial is at step 1.19, a weak punch by Wolf advances
/// the step.
/// </summary>
public class TutorialWeakPunchHandler : ActionHandlerWrapper
{
    public TutorialWeakPunchHandler( IActionHandler child ): base(child)
    {}

    protected override bool Handler( IFighter fighter, ActionData actionData )
    {
        ImpactHistory impactHistory = fighter.Root.GetComponent<ImpactHistory>();
        ActionType lastAction = (impactHistory != null) ? impactHistory[impactHistory.Count - 1] : fighter.LastAction;

        // All four must hold: tutorial 1 not done, current step 1.19, a Wolf fighter and an impact
        // action.
        if( !TutorialsManager.I.GeTutorialById( "1" ).IsDone 
            && TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Id == "1.19" 
            && fighter.Data.CharacterType == CharacterType.Wolf 
            && ImpactsConfig.I.IsImpact(actionData.Type)
        )
        {
            Debug.Log( "AAA" );
            // Other impacts in this tutorial state fall through to the child.
            if( lastAction == ActionType.weakPunch )
            {
                if( impactHistory != null ) { impactHistory.Clear(); }


                // The opponent's Defence is not checked here, so the reaction is always the
                // configured hit.
                ActionType opponentType = ImpactsConfig.I.GetImpact( lastAction ).Hit;
                AnimationActionType opponentAnimationType = ActionAnimationRelationsConfig.I.GetAnimation( opponentType );

                Fighters.I.GetOpponentFor( fighter ).DoAction( new ActionData( opponentType,
                                                            new AttributeAnimation( opponentAnimationType ) ) );

                TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                TutorialsManager.I.CurrentlyTutorial.Next();

                return true;
            }

        }
        return false;
    }


}
