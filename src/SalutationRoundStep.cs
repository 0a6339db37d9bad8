/*
 * Plays the salute on the player's fighter and starts the enemy's salute from that callback. The
 * two salutes therefore run one after the other, and the step completes after the enemy's.
 */
using System;

public class SalutationRoundStep : SequencingStep
{
	public SalutationRoundStep ()
	{
	}

	public override string StepId
	{
		get
		{
			return "SalutationRoundStep";
		}
	}

	public override void Start ()
	{
        GameController.I.GetMyFighter.StartSaluteAnimation (delegate
		{
			GameController.I.GetEnemyFighter.StartSaluteAnimation (new Action (base.Complete));
		});
	}

	public override void CompleteTemplateMethod ()
	{
	}

	public override void Update (float value = 0)
	{
	}
}
