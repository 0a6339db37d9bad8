/*
 * An immutable reward for one finished fight: silver, experience and the server's scroll flag,
 * copied from the finish reply.
 */
namespace com.VelteRel.Games.TribalFight.AsynchPvP.Data
{
	public class AsynchPvPReward
	{
		public readonly int Silver;
		public readonly int Experience;
		public readonly bool HasFragmente;

		public AsynchPvPReward(int silver, int experience, bool hasFragmente)
		{
			Silver = silver;
			Experience = experience;
			HasFragmente = hasFragmente;
		}
	}
}
