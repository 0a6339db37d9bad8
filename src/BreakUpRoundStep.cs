/*
 * Starts the next round on both fighters and completes this step when the player's fighter reports
 * back, since the enemy's call passes no callback.
 */
using System;
using UnityEngine;

public class BreakUpRoundStep : SequencingStep
{
	public BreakUpRoundStep ()
	{
	}

	public override string StepId
	{
		get
		{
			return "BreakUpRoundStep";
		}
	}

	public override void Start ()
	{

        GameController.I.GetMyFighter.StartNextRound (new Action (this.Complete));
		GameController.I.GetEnemyFighter.StartNextRound (null);
	}

	public override void CompleteTemplateMethod ()
	{
	}

	public override void Update (float value = 0)
	{
	}
}
