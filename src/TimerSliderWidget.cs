/*
 * Fills a UI scroll bar from 0 to 1 with a linear HOTween tween as a visual timer, and shows or
 * hides the widget's game object.
 */
using UnityEngine;
using Holoville.HOTween;
using com.VelteRel.Games.TribalFight.Ladder;

public class TimerSliderWidget : MonoBehaviour {

	public float Time;
	public UIScrollBar ScrollBar;



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void StartTime()
	{
		ScrollBar.value = 0;
		// Stops any running tween on the bar so a restart doesn't leave two tweens writing its
		// value.
		HOTween.Kill(ScrollBar);
		// Duration comes from the current ladder settings in Ladder mode; in any other mode the
		// bar fills over 4.
		HOTween.To(ScrollBar, GameController.Mode==com.VelteRel.GameMode.Ladder ? LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlySettings.TimeOutCombo : 4, new TweenParms().Prop("value",1).Ease(EaseType.Linear).OnComplete(()=>{
			StopTime();
		}));
	}

	public void StopTime()
	{
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

}
