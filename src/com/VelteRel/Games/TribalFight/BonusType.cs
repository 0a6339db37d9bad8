/*
 * Lists the three bonus kinds: health, spell and damage.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum BonusType
  {
    Health,
    Spell,
    Damage
  }
}
