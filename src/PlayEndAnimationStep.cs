/*
 * Plays the round-end animation on both fighters, giving the player's fighter
 * RoundsManager.I.IsWin and the enemy its opposite. It then waits out a delay timer, and the
 * timer's OnCompleted completes the step. The timer starts from one of the animation callbacks.
 */
using com.VelteRel.Extrapolator;
using System;
using UnityEngine;

public class PlayEndAnimationStep : SequencingStep
{
	private Extrapolator _extrapolator;

	public PlayEndAnimationStep (float delayTime)
	{
		this._extrapolator = new Extrapolator (delayTime, 0f);
        this._extrapolator.OnCompleted += new Action (this.Complete);
	}

	public override string StepId
	{
		get
		{
			return "PlayEndAnimationStep";
		}
	}

	public override void Start ()
	{
		GameController.I.GetMyFighter.StartEndAnimation (RoundsManager.I.IsWin, delegate
		{

			// Only the loser's animation callback starts the timer: this one if the player lost,
			// the enemy's below if the player won. The delay therefore counts from the end of the
			// losing fighter's animation.
			if (!RoundsManager.I.IsWin)
			{
                this._extrapolator.Start ();
			}
		}, false);
		GameController.I.GetEnemyFighter.StartEndAnimation (!RoundsManager.I.IsWin, delegate
		{
		
			if (RoundsManager.I.IsWin)
			{
                this._extrapolator.Start ();
			}
		}, false);
	}

	public override void CompleteTemplateMethod ()
	{
	}

	public override void Update (float value = 0)
	{
        // Frame time is passed negated, the same way SequenceKeys drives its timer.
        // RoundsManager.Update feeds Time.deltaTime to _sequencingFinish, the sequence this step
        // sits in.
        this._extrapolator.Update (-value);
	}
}
