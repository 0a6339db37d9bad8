/*
 * Restores each fighter in Fighters.I to full health by copying HealthMax into Health, then
 * completes at once. RoundsManager runs it before every round after the first.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class ResteHealthFightersStep : SequencingStep
{
	public ResteHealthFightersStep ()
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
		foreach (IFighter current in Fighters.I)
		{
			current.Data.Health = current.Data.HealthMax;
		}
		this.Complete ();
	}

	public override void CompleteTemplateMethod ()
	{
	}

	public override void Update (float value = 0)
	{
	}
}
