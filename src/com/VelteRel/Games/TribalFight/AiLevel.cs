/*
 * Five distinct levels from zero; Level1 to Level4 alias Easy through Nightmare.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum AiLevel
	{
		Easy,
		Medium,
		Hard,
		Nightmare,
		First,
		Level1 = Easy,
		Level2 = Medium,
		Level3 = Hard,
		Level4 = Nightmare,
	}
}
