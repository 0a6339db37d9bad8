/*
 * Damage-chain link for breaker impacts. It handles impact actions whose names contain "Break" at
 * zero distance, scales them by the attacker's SpellDamage, and passes everything else to its
 * child.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;

public class BreakerDamageHandler : DamageHandler
{
    public BreakerDamageHandler(DamageHandler child)
        : base(child)
    {
    }

    protected override bool Handler(IFighter fighter, ActionType action)
    {
        if (ImpactsConfig.I.IsImpact(action) && action.ToString().Contains("Break") && DistanceManager.I.Distance == 0)
        {
            // Example: a base of 40 with SpellDamage 0.25 gives 50, or 5 if the opponent's defence
            // is active; the battery then gains 0.4 or 0.04.
            float damage = DamagesConfig.I.GetDamage(action, fighter.Data.CharacterType);
            damage = damage + (damage * fighter.Data.Character.SpellDamage);
            damage = Fighters.I.GetOpponentFor(fighter).Root.GetComponent<Defence>().IsActivated ? damage * 0.1f : damage;
            // Same tutorial rule as the base handler: a Wolf attacker deals only 33% of the value.
            if (!com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById("1").IsDone)
                Fighters.I.GetOpponentFor(fighter).Data.Health -= damage + (fighter.Data.CharacterType == CharacterType.Wolf ? -damage * 0.67f : 0);
            else
                Fighters.I.GetOpponentFor(fighter).Data.Health -= damage;
            Fighters.I.GetOpponentFor(fighter).GetComponent<Fireball>().Battery += damage / 125;
            return true;
        }
        return false;
    }
}
