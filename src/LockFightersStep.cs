/*
 * Locks every fighter in Fighters.I that carries a Locker component and skips those without one.
 * It then completes inside Start, so the step waits for nothing.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using UnityEngine;

public class LockFightersStep : SequencingStep
{
	public LockFightersStep ()
	{
	}

	public override string StepId
	{
		get
		{
			return "LockFightersStep";
		}
	}

	public override void Start ()
	{
		foreach (IFighter current in Fighters.I)
		{
			if (current.Root.HasComponent<Locker>())
			{
				current.Root.GetComponent<Locker>().Lock();
            }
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
