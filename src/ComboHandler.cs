/*
 * Applies combo damage: for actions carrying an AttributeCombo, the base damage for the combo id
 * and element index is scaled by the attacker's character Damage and taken from the opponent's
 * health.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Actions;

public class ComboHandler: ActionHandlerWrapper
{
    public ComboHandler(IActionHandler child)
        : base(child)
    { }

    // --
    protected override bool Handler(IFighter fighter, ActionData actionData)
    {
        AttributeCombo attribute = actionData.GetAttribute<AttributeCombo>();
        if (attribute != null)
        {
            // For example, a configured 10 with a character Damage of 1.5 removes 15 health.
            float damage = DamagesConfig.I.GetDamage(attribute.Combo.ComboId, attribute.Combo.Index, CharacterType.None);
            damage*=fighter.Data.Character.Damage;
            Debug.Log ( "Combo damage:"+damage );

            Fighters.I.GetOpponentFor(fighter).Data.Health -= damage;
            // Consumed here; actions without a combo attribute pass on to the child.
            return true;
        }
        return false;
    }
}
