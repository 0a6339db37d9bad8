/// <summary>
/// Resets DistanceManager.I and completes inside Start, so nothing is awaited. RoundsManager runs
/// it first in the chain for every round after the first.
/// </summary>
public class ResteDistanceStep : SequencingStep
{
	public ResteDistanceStep ()
	{
	}

	public override string StepId
	{
		get
		{
			return "ResteHealthFightersStep";
		}
	}

	public override void Start ()
	{
		DistanceManager.I.Reset ();
		this.Complete ();
	}

	public override void CompleteTemplateMethod ()
	{
	}

	public override void Update (float value = 0)
	{
	}
}
