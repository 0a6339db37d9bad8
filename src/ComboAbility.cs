/*
 * Combo step ability: outside code sets the current combo element, and Do performs that element's
 * action. Its animation is the one the config ties to the same combo id, element index and
 * character. The action carries an AttributeCombo, which ComboHandler uses to apply combo damage.
 * After Clear, or before any SetCombo, Do does nothing.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;

public class ComboAbility : FighterAction
{
    public ComboAbility(IFighter childHandler)
        :base(childHandler)
    { }

    public ComboElement ComboElement { get; private set; }

    // --
    public void SetCombo(ComboElement comboElement)
    {
        ComboElement = comboElement;
    }


    public void Clear()
    {
        ComboElement = null;
    }

    public override void Do()
    {
        // A null element means there is no combo step to perform.
        if (ComboElement != null)
        {
            AnimationActionType animType = ActionAnimationRelationsConfig.I.GetAnimation(ComboElement.Action,
                                                delegate(ActionAnimationRelationsConfig.ActionAnimationRelation.Dependence dependence)
                                                {
                                                    // The filter only accepts dependences of type Combo.
                                                    if (dependence.Type == ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceType.Combo)
                                                    {
                                                        ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromCombo from = (ActionAnimationRelationsConfig.ActionAnimationRelation.DependenceFromCombo)dependence;
                                                        // All three must match: combo id, element index and
                                                        // this fighter's character type.
                                                        if (from.ComboId == ComboElement.ComboId && from.ComboElementIndex == ComboElement.Index && from.Character == Data.CharacterType)
                                                        { return true; }
                                                    }
                                                    return false;
                                                });

            // The AttributeCombo carries the element, so ComboHandler can look up damage by combo
            // id and index.
            DoAction(new ActionData(ComboElement.Action,
                                    new AttributeAnimation(animType),
                                    new AttributeCombo(ComboElement)));
        }
    }

}
