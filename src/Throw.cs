/*
 * Throw move. Do marks the throw active and listens for OnFreed, which clears the flag again. It
 * performs the throwing action with the animation variant the config ties to this fighter's
 * character. While a throw is the last action, BoxActionHandlerCore makes the opponent react no
 * further.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using UnityEngine;

public class Throw: FighterAction
{
    public Throw(IFighter childHandler)
        :base(childHandler)
    { 
        IsActivated = false;
    }

    public bool IsActivated { get; private set;}
	
    public override void Do()
    {
        IsActivated = true;
        // IsActivated stays true until OnFreed fires, so it reports a throw in progress.
        OnFreed += OnFreedHandler;
        AnimationActionType animType = ActionAnimationRelationsConfig.I.GetAnimation(ActionType.throwing,
                                                                        delegate(ActionAnimationRelationsConfig.ActionAnimationRelation.Dependence dependence)
                                                                        {
                                                                            // The filter only accepts dependences of type
                                                                            // Character.
                                                                            if (dependence.Type == ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceType.Character)
                                                                            {
                                                                                ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromCharacter from = (ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromCharacter)dependence;
                                                                                // A variant is accepted only when its Character
                                                                                // equals this fighter's character type.
                                                                                if (from.Character == Data.CharacterType)
                                                                                { return true; }
                                                                            }
                                                                            return false;
                                                                        });

		DoAction(new ActionData(ActionType.throwing, 
                                new AttributeAnimation(animType)));
    }

    // --
    private void OnFreedHandler(IFighter fighter)
    {
        // Called through OnFreed to end the throw state set in Do.
        IsActivated = false;
    }
}
