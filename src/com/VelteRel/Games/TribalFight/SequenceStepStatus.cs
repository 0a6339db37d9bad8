/*
 * Outcome of a sequence step: done, failed or still performed.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum SequenceStepStatus
	{
		Done,
		Failed,
		Performed,
	}
}
