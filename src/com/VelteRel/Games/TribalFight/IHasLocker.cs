/*
 * Contract for anything that can be locked and unlocked and reports its lock state.
 */
namespace com.VelteRel.Games.TribalFight
{
	public interface IHasLocker
	{
		bool IsLocked { get; }

		void Lock();

		void Unlock();
	}
}
