/*
 * Rule checked against this fighter's action and the enemy's action; SetFighter binds the
 * FighterRage that the Fighter property then returns.
 */
namespace com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions
{
  public interface IRageAccumulationCondition
  {
    void Check(ActionType myAction, ActionType enemyAction);

    FighterRage Fighter { get; }

    void SetFighter(FighterRage fighter);
  }
}
