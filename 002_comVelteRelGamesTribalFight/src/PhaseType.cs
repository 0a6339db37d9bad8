namespace com.VelteRel.Games.TribalFight
{
	public enum PhaseType
	{
		None,
		Attack,
		Defense,
	}
}
