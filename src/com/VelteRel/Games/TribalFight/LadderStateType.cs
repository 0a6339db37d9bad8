/*
 * Three ladder states: Open, Close and Done.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum LadderStateType
  {
    Open,
    Close,
    Done
  }
}
