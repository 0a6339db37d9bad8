/*
 * Two-state busy flag, Free or Busy, kept as an enum.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum BusyState
  {
    Free,
    Busy
  }
}
