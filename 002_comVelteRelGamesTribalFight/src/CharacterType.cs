namespace com.VelteRel.Games.TribalFight
{
	public enum CharacterType
	{
		None,
		TigerBlue,
		TigerRed,
		Pantera,
		Panda,
		Bull,
		Monkey,
		Kangaroo,
		Wolf,
		Dragon,
		Bat,
		DragonRed,
		Bear,
		Eagle,
	}
}
