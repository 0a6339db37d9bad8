/*
 * Shows the win/lose result screen. ReadParameter binds the two player widgets and switches the
 * money sprite for gold awards. It shows only the star on the winning side and sets the award
 * label. It then starts the falling and pulsing animations on that star and plays the sounds. Home
 * and Dojo delegate to the parameter and then hide the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.Debug;
using Random = UnityEngine.Random;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowBattleResult : UiWindow
{
	public BonusesController Bonuses;
	public UISprite S_money;
	public GameObject LeftStar, RightStar;
	public List<PlayerWidget> PlayerWidgets;
	public UILabel Award;
	private int _aw;
	private int _steps;
	public float SecPerHundred = 1.0f;
	public float TotalTime = 3.0f;
	public float HeartBeatScale = 1.6f;
	public string BottomLabel = "За посещение Zombie Park Вы отдали 10% от выигрыша";
	
	private float _tstep = 0.05f;
    
	public IWindowBattleResultArg Parameter 
	{
		get
		{
			return (IWindowBattleResultArg) base.Parameter;
		}
		
		set
		{
			base.Parameter = value;
		}
	}
	
	protected override void ReadParameter()
	{
		// Ticks for the count animation; the defaults give about 60.
		_steps = (int)(TotalTime / _tstep);
		base.ReadParameter();

		// Needs at least two widgets: index 0 is left and index 1 is right.
		PlayerWidgets[0].Parameter = Parameter.PlayerLeftArg;
		PlayerWidgets[1].Parameter = Parameter.PlayerRightArg;
        if (Parameter.AwardType == CurrencyType.Gold)
        {
            // MakePixelPerfect resizes the sprite to the new sprite's native size.
            S_money.spriteName = "10";
            S_money.MakePixelPerfect();
        }

		// Each star is shown when its side won, either because the local player won there or lost
		// on the other side. The two tests mirror each other, so for Left or Right exactly one
		// star is on.
		if (LeftStar)
			LeftStar.SetActive((Parameter.IsWin && Parameter.YourDirection == DirectionType.Left) 
				|| (!Parameter.IsWin && Parameter.YourDirection == DirectionType.Right));
		if (RightStar) 
			RightStar.SetActive((Parameter.IsWin && Parameter.YourDirection == DirectionType.Right) 
				|| (!Parameter.IsWin && Parameter.YourDirection == DirectionType.Left));

		if (Award)
		{
			Award.text = System.Convert.ToInt32(Math.Abs(Parameter.Award)).ToString();
		}
		// The absolute award rounded half to even by Convert.ToInt32, so 12.5 gives 12.
		_aw = System.Convert.ToInt32(Math.Abs(Parameter.Award));

		// Same test as LeftStar. The win sound plays only when the left side won; if YourDirection
		// is neither Left nor Right, neither branch runs.
		if (Parameter.IsWin && Parameter.YourDirection == DirectionType.Left
			|| !Parameter.IsWin && Parameter.YourDirection == DirectionType.Right)
		{
			StartCoroutine(FallingStar(LeftStar));
			StartCoroutine(HeartBeat(LeftStar));
			AudioClip sound = (AudioClip)Resources.Load("Sound/Update_01/win sound", typeof(AudioClip));
			NGUITools.PlaySound(sound, 1f);
		}
		else 
			if (!Parameter.IsWin && Parameter.YourDirection == DirectionType.Left
				|| Parameter.IsWin && Parameter.YourDirection == DirectionType.Right)
		{
			StartCoroutine(FallingStar(RightStar));
			StartCoroutine(HeartBeat(RightStar));
		}
        // The star-fall sound plays in every case.
        AudioClip fallSound = (AudioClip)Resources.Load("Sound/Update_01/star fall 1", typeof(AudioClip));
		NGUITools.PlaySound(fallSound, 1f);
	}
	
    public void Home()
    {
        if (Parameter != null)
        {
            Parameter.Home();
        }

        Hide();
    }

    public void Dojo()
    {
        if (Parameter != null)
        {
            Parameter.Dojo();
        }
        
        Hide();
    }
    
	
	/// <summary>
	/// Counts lb up to _aw and Award down to 0. When _aw is at least _steps, each tick moves
	/// _aw/_steps, so 600 over 60 steps moves 10 per tick. The labels are set to their exact final
	/// values afterwards.
	/// </summary>
	IEnumerator StartFantasticDigitShow(float startDelaySec, UILabel lb)
	{
		yield return new WaitForSeconds(startDelaySec);

		int bonusCash = 0;
		int aww = _aw;
		Int32 decrease = 0;
		float k = 1f;
		if (aww >= _steps)
		{
			decrease = _aw / _steps;
		}
		DebugManager.Log(_aw+" AWARD");
		while(aww != 0)
		{
			if (aww - decrease < 0)
			{
				aww = 0;
			}
			else
			{
				aww -= decrease;
			}
			
			if(bonusCash + decrease > _aw)
			{
				bonusCash = _aw;
			}
			else
			{ 
				bonusCash += decrease;
			}
			
			
			lb.text = bonusCash.ToString();
			Award.text = aww.ToString();
			
			yield return new WaitForSeconds(_tstep*k);
		}
		
		lb.text = _aw.ToString();
		Award.text = "0";
	}
	
	IEnumerator FallingStar(GameObject star)
	{
		yield return new WaitForSeconds(1.0f);
		// After 1 s, drops the star to y = -200 while keeping its x and z.
		TweenPosition.Begin(star, Time.fixedDeltaTime * 20f, new Vector3(star.transform.localPosition.x, -200f, star.transform.localPosition.z));
	}
	
	IEnumerator HeartBeat(GameObject star)
	{
		// Two pulses by HeartBeatScale on x and y, each returning to scale 1; the last return is
		// five times slower.
		yield return new WaitForSeconds(2.0f);
		TweenScale.Begin(star, Time.fixedDeltaTime*10, new Vector3(star.transform.localScale.x*HeartBeatScale, 
		                                                           star.transform.localScale.y*HeartBeatScale, 
		                                                           star.transform.localScale.z));
		yield return new WaitForSeconds(0.2f);
		TweenScale.Begin(star, Time.fixedDeltaTime*10, new Vector3(1.0f, 1.0f, 1.0f));
		yield return new WaitForSeconds(0.2f);
		TweenScale.Begin(star, Time.fixedDeltaTime*10, new Vector3(star.transform.localScale.x*HeartBeatScale, 
		                                                           star.transform.localScale.y*HeartBeatScale, 
		                                                           star.transform.localScale.z));
		yield return new WaitForSeconds(0.2f);
		TweenScale.Begin(star, Time.fixedDeltaTime*50, new Vector3(1.0f, 1.0f, 1.0f));
	}
	
	public void Share()
	{
	}
}
