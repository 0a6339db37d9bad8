/*
 * Runs the flow of a fight through four Sequencing chains built in Awake: first round, later
 * rounds, end of a round the battle continues past, and end of the battle. StartRound and
 * FinishRound choose the chain. The chain for a continuing battle calls StartRound again, so
 * rounds loop until FinishRound ends the battle. The steps reach the banner objects and IsWin
 * through the static I.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using Holoville.HOTween;
using System;
using UnityEngine;

public class RoundsManager : MonoBehaviour
{
	public const int NumberOfRounds = 3;

	public Transform Root;

	public NumberTexture RoundNumber;

	public UITexture RoundTexture;

	public GameObject RoundGroup;

	public UITexture LastRound;

	public Transform Fight;

	private Sequencing _sequencingStartBattle;

	private Sequencing _sequencingStart;

	private Sequencing _sequencingFinish;

	private Sequencing _sequencingFinishBattle;

	/// <summary>
	/// Set by FinishRound to whether the round winner is the profile's own fighter;
	/// PlayEndAnimationStep reads it to choose which animation is the winning one.
	/// </summary>
	public bool IsWin;

	public RoundsManager()
	{
	}

	public static RoundsManager I
	{
		get;
		private set;
	}

	public int RoundsCount
	{
		get;
		private set;
	}

	public bool IsHaveSomeelseRounds
	{
		get;
		private set;
	}


	/// <summary>
	/// Rounds are counted from 1. The first round gets the salutation chain, and every later round
	/// gets the chain that resets distance and health before the banners.
	/// </summary>
	public void StartRound()
	{
		this.RoundsCount++;
		if (this.RoundsCount == 1)
		{
			this._sequencingStartBattle.Start();
		}
		else
		{
			this._sequencingStart.Start();
		}
	}

	public void FinishRound(IFighter winer)
	{
		// The winner is compared by ID with Game.Profile.Data.Id, so IsWin is false whenever the
		// enemy wins.
		this.IsWin = winer.ID == Game.Profile.Data.Id;
		// The battle ends on round 3, or sooner once the winner's Statistics shows 2 wins. For
		// example, a winner reaching 2 wins in round 2 ends it. A winner without Statistics can
		// end it only through the round count.
		if (this.RoundsCount == 3 || (winer.Root.HasComponent<Statistics>() && winer.Root.GetComponent<Statistics>().Wins == 2))
		{
			this.IsHaveSomeelseRounds = false;
			this._sequencingFinishBattle.Start();
		}
		else
		{
			this.IsHaveSomeelseRounds = true;
			this._sequencingFinish.Start();
		}
	}

	private void Awake()
	{
		RoundsManager.I = this;
        // The banner starts at zero scale, and ShowRoundStep tweens it up from there.
        this.Root.localScale = new Vector3(0f, 0f, 0f);
        this.RoundNumber.SetColor(ColorsCollection.I.GreenGlow);
        this.RoundTexture.color = ColorsCollection.I.GreenGlow;
        this.Fight.GetComponent<UITexture>().color = ColorsCollection.I.Red;
        this.LastRound.color = ColorsCollection.I.GreenGlow;
        this._sequencingStartBattle = new Sequencing(new SequencingStep[]
		{
			new SalutationRoundStep(),
			new ShowRoundStep(),
			new ShowFightStep(),
			new UnlockFightersStep()
		});
        this._sequencingStart = new Sequencing(new SequencingStep[]
		{
			new ResteDistanceStep(),
			new ResteHealthFightersStep(),
			new BreakUpRoundStep(),
			new ShowRoundStep(),
			new ShowFightStep(),
			new TutorialAiComeCloseFightersStep(),
			new UnlockFightersStep()
		});
        // StartNextRoundStep calls StartRound, which increments RoundsCount and starts
        // _sequencingStart. The end of a round thus leads straight into the next one.
        this._sequencingFinish = new Sequencing(new SequencingStep[]
		{
			new LockFightersStep(),
			new PlayEndAnimationStep(2f),
			new StartNextRoundStep(new Action(this.StartRound))
		});
        this._sequencingFinishBattle = new Sequencing(new SequencingStep[]
		{
			new LockFightersStep(),
			new TutorialDoneForceFightersStep()
		});
	}

	private void Start()
	{
	}

	private void Update()
	{
        // Only the finish chain is ticked each frame. It holds PlayEndAnimationStep, whose delay
        // timer advances only through these updates.
        this._sequencingFinish.Update(Time.deltaTime);
	}
}
