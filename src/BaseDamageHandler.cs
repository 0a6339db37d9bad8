/*
 * Last link of the damage chain. It applies melee impact damage from the acting fighter to its
 * opponent and adds to the opponent's fireball battery. It also triggers slow motion on a lethal
 * hit.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;

public class BaseDamageHandler : DamageHandler
{
    public BaseDamageHandler() : base()
    {
    }

    protected override bool Handler(IFighter fighter, ActionType action)
    {
        // Only impact actions whose names do not contain "FireBall" are handled; anything else
        // returns false and nothing is applied.
        if (ImpactsConfig.I.IsImpact(action) && !action.ToString().Contains("FireBall"))
        {
            var combo = fighter.Root.GetComponent<ComboAbility>();
            // A combo in progress takes its damage from the combo id and step index; otherwise the
            // damage comes from the fighter's current action.
            float damage = combo != null && combo.ComboElement != null ?
                DamagesConfig.I.GetDamage(combo.ComboElement.ComboId, combo.ComboElement.Index, fighter.Data.CharacterType) :
                DamagesConfig.I.GetDamage(fighter.Action, fighter.Data.CharacterType);
            // Example: a base of 20 with a character Damage factor of 0.5 gives 30; an active
            // opponent defence cuts that to 3.
            damage = damage + (damage * fighter.Data.Character.Damage);
            damage = Fighters.I.GetOpponentFor(fighter).Root.GetComponent<Defence>().IsActivated ? damage * 0.1f : damage;
            // In the tutorial a Wolf attacker (the teacher) deals 33%: 30 takes off 9.9.
            if (!com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("1").IsDone)
                Fighters.I.GetOpponentFor(fighter).Data.Health -= damage + (fighter.Data.CharacterType == CharacterType.Wolf ? -damage * 0.67f : 0);
            else
                Fighters.I.GetOpponentFor(fighter).Data.Health -= damage;
            // A lethal hit plays slow motion on the attacker's fighter, looked up by character
            // type.
            if (Fighters.I.GetOpponentFor(fighter).Data.Health <= 0)
            {
                GameController.I.GetFighter(fighter.Data.CharacterType).PlaySlowMo();
            }
            // The defender's battery gains damage / 125, so 30 damage adds 0.24; the value already
            // reduced by defence is used.
            Fighters.I.GetOpponentFor(fighter).GetComponent<Fireball>().Battery += damage / 125;
            return true;
        }
        return false;
    }
}
