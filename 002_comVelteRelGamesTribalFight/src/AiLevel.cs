namespace com.VelteRel.Games.TribalFight
{
	public enum AiLevel
	{
		Easy,
		Medium,
		Hard,
		Nightmare,
	}
}
