/*
 * Runs the action given at construction and then completes. In RoundsManager that action is
 * StartRound, so the next round's chain is started before this step completes.
 */
using System;

public class StartNextRoundStep : SequencingStep
{
	private Action _startRound;

	public StartNextRoundStep (Action startRoundAction)
	{
		this._startRound = startRoundAction;
	}

	public override string StepId
	{
		get
		{
			return "StartNextRoundStep";
		}
	}

	public override void Start ()
	{
		this._startRound.Invoke();
		this.Complete ();
	}

	public override void CompleteTemplateMethod ()
	{
	}

	public override void Update (float value = 0)
	{
	}
}
