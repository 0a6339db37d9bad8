/*
 * Shows the round banner for RoundsManager.I.RoundsCount with a sound and a two-second scale tween
 * from 0 to 2. It completes when the tween ends and hides the banner again in its completion
 * override.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class ShowRoundStep : SequencingStep
{
	public ShowRoundStep ()
	{
	}

	public override string StepId
	{
		get
		{
			return "ShowRoundStep";
		}
	}

	public override void Start ()
	{
        RoundsManager.I.Root.gameObject.SetActive (true);
        // Rounds 1 and 2 show the numbered group, and round 3 shows the LastRound image instead.
        RoundsManager.I.RoundGroup.SetActive (RoundsManager.I.RoundsCount < 3);
        RoundsManager.I.LastRound.gameObject.SetActive (RoundsManager.I.RoundsCount == 3);
        RoundsManager.I.RoundNumber.SetValue (RoundsManager.I.RoundsCount);
        RoundsManager.I.RoundNumber.SetColor (ColorsCollection.I.GreenGlow);
        // The scale is reset before every tween, because the previous round's tween left it at 2.
        RoundsManager.I.Root.localScale = new Vector3 (0f, 0f, 0f);
		
		// The clip path ends with the round count, so round 2 loads "Sound/s_round_2".
		AudioClip clip = Resources.Load ("Sound/s_round_" + RoundsManager.I.RoundsCount, typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound (clip, 1f);
		
		HOTween.To (RoundsManager.I.Root, 2f, new TweenParms ().Prop ("localScale", new Vector3 (2f, 2f, 2f)).OnComplete (new TweenDelegate.TweenCallback (base.Complete)));
	}

	public override void CompleteTemplateMethod ()
	{
        RoundsManager.I.Root.gameObject.SetActive (false);
	}

	public override void Update (float value = 0)
	{
	}
}
