/*
 * Two distinct values; Opponent and COACH are both aliases of Ai.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum TutorialOwner
	{
		Player,
		Ai,
		Opponent = Ai,
		COACH = Ai,
	}
}
