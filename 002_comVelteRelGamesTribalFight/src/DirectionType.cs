namespace com.VelteRel.Games.TribalFight
{
  public enum DirectionType
  {
    Left,
    Right
  }
}
