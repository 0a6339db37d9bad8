/*
 * Shows the fight banner: it activates RoundsManager.I.Fight at zero scale, plays its sound, and
 * tweens the scale to 2 over one second before completing.
 */
using com.VelteRel.Games.TribalFight.Tutorials;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class ShowFightStep : SequencingStep
{
	public ShowFightStep ()
	{
	}

	public override string StepId
	{
		get
		{
			return "ShowFightStep";
		}
	}

	public override void Start ()
	{
        RoundsManager.I.Fight.gameObject.SetActive (true);
        RoundsManager.I.Fight.localScale = new Vector3 (0f, 0f, 0f);
		AudioClip clip = Resources.Load ("Sound/s_Fight", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound (clip, 1f);

		// The tween's OnComplete is the only thing that completes this step, so the step lasts as
		// long as the tween.
		HOTween.To (RoundsManager.I.Fight, 1f, new TweenParms ().Prop ("localScale", new Vector3 (2f, 2f, 2f)).OnComplete (new TweenDelegate.TweenCallback (base.Complete)));
	}

	public override void CompleteTemplateMethod ()
	{
        // The banner is hidden again. If tutorials are available and the tutorial with id "1" is
        // not done, the current tutorial starts just as fighting opens.
        RoundsManager.I.Fight.gameObject.SetActive (false);
        if (
	        TutorialsManager.I.IsAvaliable 
	        && !TutorialsManager.I.GeTutorialById ("1").IsDone)
		{
			TutorialsManager.I.CurrentlyTutorial.Start ();
		}
	}

	public override void Update (float value = 0)
	{
	}
}
