/*
 * The three rating boards: Global, BrutalTop and BestGears.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum RatingType
  {
    Global,
    BrutalTop,
    BestGears,
  }
}
