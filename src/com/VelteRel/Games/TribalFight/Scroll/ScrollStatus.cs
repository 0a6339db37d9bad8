/*
 * Records what last happened to a scroll: a fragment added or removed, collected or destroyed.
 */
namespace com.VelteRel.Games.TribalFight.Scroll
{
	public enum ScrollStatus
	{
		None,
		AddedFragment,
		RemovedFragmet,
		Collected,
		Destroyed,
	}
}
