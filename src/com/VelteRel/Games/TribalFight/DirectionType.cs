/*
 * Two directions; LEFT and L equal Left, and RIGHT and R equal Right.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum DirectionType
  {
    Left,
    Right,
    LEFT = Left,
    RIGHT = Right,
    L = Left,
    R = Right
  }
}
