/*
 * Eleven levels mapped explicitly to the values 0 through 10, so LvL1 equals 0.
 */
namespace com.VelteRel.Games.TribalFight
{
  public enum LevelType
  {
    LvL1 = 0,
    LvL2 = 1,
    LvL3 = 2,
    LvL4 = 3,
    LvL5 = 4,
    LvL6 = 5,
    LvL7 = 6,
    LvL8 = 7,
    LvL9 = 8,
    LvL10 = 9,
    LvL11 = 10,
  }
}
