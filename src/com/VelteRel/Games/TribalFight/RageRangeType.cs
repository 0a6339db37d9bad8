/*
 * Names the rage range bands, from upper to lower, with None first.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum RageRangeType
  {
    None,
    Upper,
    Middle,
    Lower
  }
}
