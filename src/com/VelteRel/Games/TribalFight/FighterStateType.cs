/*
 * Lists the basic fighter states: idle, move, hit, kick and defence.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum FighterStateType
	{
		Idle,
		Move,
		Hit,
		Kick,
		Defence,
	}
}
