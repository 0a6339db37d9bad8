/*
 * Applies fireball impact damage to the attacker's opponent. The base damage for the action and
 * character type gets a spell bonus and is cut by an active block. It then lowers the opponent's
 * health and charges the opponent's fireball battery. Returns true only when it handled the
 * action.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;

public class FireballDamageHandler : DamageHandler
{
    public FireballDamageHandler() : base()
    {
    }

    protected override bool Handler(IFighter fighter, ActionType action)
    {
        // Fireball impacts only; the bonus uses SpellDamage.
        if (ImpactsConfig.I.IsImpact(action) && action.ToString().Contains("FireBall"))
        {
            float damage = DamagesConfig.I.GetDamage(action, fighter.Data.CharacterType);
            // A base of 40 with SpellDamage 0.25 gives 50.
            damage = damage + (damage * fighter.Data.Character.SpellDamage);
            // A block cuts damage to 10%, and in the tutorial a Wolf attacker (the teacher) deals a further
            // 33% of that.
            damage = Fighters.I.GetOpponentFor(fighter).Root.GetComponent<Defence>().IsActivated ? damage * 0.1f : damage;
            if (!com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("1").IsDone)
                Fighters.I.GetOpponentFor(fighter).Data.Health -= damage + (fighter.Data.CharacterType == CharacterType.Wolf ? -damage * 0.67f : 0);
            else
                Fighters.I.GetOpponentFor(fighter).Data.Health -= damage;
            // Battery gain uses damage before the tutorial cut, so 50 adds 0.4.
            Fighters.I.GetOpponentFor(fighter).GetComponent<Fireball>().Battery += damage / 125;
            return true;
        }
        // Non-impact and non-fireball actions are left unhandled.
        return false;
    }
}
