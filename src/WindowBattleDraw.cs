/*
 * Shows the result of a drawn battle. ReadParameter fills the player names, the award label and
 * the two player widgets, and swaps the currency sprites for gold awards. It then starts a
 * coroutine that waits 2.5 s and counts half of the award into each side's cash label while the
 * central award counts down. Home delegates to the parameter and hides the window, and Share posts
 * to Facebook or starts a Facebook login.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.GameSession.Data;
using UnityEngine;
using Random = UnityEngine.Random;

public class WindowBattleDraw : UiWindow
{
	public UILabel PlayerLeftNameLabel;
	public UILabel PlayerRightNameLabel;
	public UILabel rightCash;
	public UILabel leftCash;
    public UISprite S_coin1;
    public UISprite S_coin2;
    public UISprite S_money;
	public List<PlayerWidget> PlayerWidgets;
	public UILabel Award;
	/// <summary>
	/// Half of the absolute award; this is the amount each side's cash label ends on.
	/// </summary>
	private int _aw;
	/// <summary>
	/// Number of animation ticks, TotalTime divided by _tstep and truncated; the defaults give
	/// about 60.
	/// </summary>
	private int _steps;
	public float secPerHundred = 1.0f;
	public float heartBeatScale = 1.6f;
	public float TotalTime = 3.0f;

	/// <summary>
	/// Seconds per animation tick before the k stretch factor is applied.
	/// </summary>
	private float _tstep = 0.05f;
	

	public IWindowBattleDrawArg Parameter 
	{
		get
		{
			return (IWindowBattleDrawArg) base.Parameter;
		}
		
		set
		{
			base.Parameter = value;
		}
	}
	
	protected override void ReadParameter()
	{
		_steps = (int)(TotalTime / _tstep);
		base.ReadParameter();
	    // Only Gold awards change the sprites; other currencies keep the sprites set in the scene.
	    if (Parameter.AwardType == CurrencyType.Gold)
	    {
            if (S_money)
            S_money.spriteName = "Silver_003";
	        if (S_coin1 && S_coin2)
            {
                S_coin1.spriteName = S_coin2.spriteName = "Platina_icon@sprite";
            }
	    }
        
		if (PlayerLeftNameLabel)
		{
            // The left label gets the winner's name when the local player won on the left or lost
            // on the right; the right label mirrors this.
            PlayerLeftNameLabel.text = (Parameter.IsWin && Parameter.YourDirection ==
                DirectionType.Left) ||
				(!Parameter.IsWin && Parameter.YourDirection == DirectionType.Right)
				? Parameter.WinnersName
				: Parameter.LoserName;
		}
		
		if (PlayerRightNameLabel)
		{
            PlayerRightNameLabel.text = (Parameter.IsWin && Parameter.YourDirection ==
			DirectionType.Right) ||
			(!Parameter.IsWin && Parameter.YourDirection == DirectionType.Left)
				? Parameter.WinnersName
				: Parameter.LoserName;
		}

		if (Award)
		{
			Award.text = System.Convert.ToInt32(Math.Abs(Parameter.Award)).ToString();
		}
		Debug.Log("Award - "+_aw);
		// Halving happens in float and Convert.ToInt32 rounds half to even, so an award of 101
		// gives 50 and an award of 103 gives 52.
		_aw = System.Convert.ToInt32(Math.Abs(Parameter.Award/2));
		StartCoroutine(StartFantasticDigitShow(2.5f));
		// Needs at least two widgets: index 0 is the left player and index 1 is the right.
		PlayerWidgets[0].Parameter = Parameter.PlayerLeftArg;
		PlayerWidgets[1].Parameter = Parameter.PlayerRightArg;
	}
	
	public void Home()
	{
		if (Parameter != null)
		{
			Parameter.Home();
		}

		Hide();
	}

	IEnumerator StartFantasticDigitShow(float startDelaySec)
	{
		yield return new WaitForSeconds(startDelaySec);

		int bonusCash = 0;
		int aww = _aw;
		Int32 decrease = 0;
		float k = 1f;
        // Large awards move _aw/_steps per tick, so 300 over 60 steps moves 5. Smaller awards move
        // 1 per tick, and the integer k = _steps/_aw stretches the delay, so _aw 20 gives k 3 and
        // 0.15 s ticks.
        if (aww >= _steps)
        {
            decrease = _aw / _steps;
        }
		else
		{
			if (_aw > 0)
			{
				k = _steps / _aw;
			}
			decrease = 1;
		}
		Debug.Log(_aw+" AWARD");
		// Each tick takes 2*decrease off the countdown and adds decrease to each side, both
		// clamped. With _aw 300 and decrease 5, the countdown hits 0 after 30 ticks while the
		// sides show 150. A zero award skips the loop.
		while(aww != 0)
		{
			if (aww - decrease*2 < 0)
			{
				aww = 0;
			}
			else
			{
				aww -= decrease*2;
			}
			
			if(bonusCash + decrease > _aw)
			{
				bonusCash = _aw;
			}
			else
			{ 
				bonusCash += decrease;
			}
			
			
			leftCash.text = bonusCash.ToString();
			rightCash.text = bonusCash.ToString();
			Award.text = aww.ToString();
			
			Debug.Log(_steps);
			yield return new WaitForSeconds(_tstep*k);
		}
		
		// Written after the loop so both sides finish exactly on _aw and the centre on 0.
		leftCash.text = _aw.ToString();
		rightCash.text = _aw.ToString();
		Award.text = "0";
	}
	
	IEnumerator FallingStar(GameObject star)
	{
		yield return new WaitForSeconds(1.0f);
		// After 1 s, slides the star down to y = -92 while keeping its x and z.
		TweenPosition.Begin(star, Time.fixedDeltaTime * 20f, new Vector3(star.transform.localPosition.x, -92f, star.transform.localPosition.z));
	}
	
	IEnumerator HeartBeat(GameObject star)
	{
		yield return new WaitForSeconds(2.0f);
		// Pulses the star twice: it scales x and y by heartBeatScale, returns to 1, scales up
		// again, then settles slowly back to 1. The z scale is left unchanged.
		TweenScale.Begin(star, Time.fixedDeltaTime*10, new Vector3(star.transform.localScale.x*heartBeatScale, 
		                                                           star.transform.localScale.y*heartBeatScale, 
		                                                           star.transform.localScale.z));
		yield return new WaitForSeconds(0.2f);
		TweenScale.Begin(star, Time.fixedDeltaTime*10, new Vector3(1.0f, 1.0f, 1.0f));
		yield return new WaitForSeconds(0.2f);
		TweenScale.Begin(star, Time.fixedDeltaTime*10, new Vector3(star.transform.localScale.x*heartBeatScale, 
		                                                           star.transform.localScale.y*heartBeatScale, 
		                                                           star.transform.localScale.z));
		yield return new WaitForSeconds(0.2f);
		TweenScale.Begin(star, Time.fixedDeltaTime*50, new Vector3(1.0f, 1.0f, 1.0f));
	}
	
	public void Share()
	{
		// Posts to the wall if already logged in, and otherwise logs in only if the social layer
		// is initialized; in any other state nothing happens.
		if (SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).isLogged)
		{
			SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).PostTextToWall(string.Empty);
		}
		else if (SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).isInit)
		{
			SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Login();
		}
	}
}
