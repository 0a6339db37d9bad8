/*
 * Binds each fighter to the fighting screen's left or right widget by its first direction, after
 * requiring the screen to exist in the scene.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using UnityEngine;

public class InitFightingScreenStep : GameStep 
{
	public InitFightingScreenStep(IGameData gameData) : base(gameData) { }

	public override void Start(SendEvent sendEvent)
	{
		FightingScreen fightingScreen = UnityEngine.Object.FindObjectOfType<FightingScreen>();

		// Uses Unity's object test, so a missing or destroyed screen counts as absent and throws.
		if (!fightingScreen)
		{
			throw new Exception("InitFightingScreenStep error: FightingScreen is not found");
		}

		IFighter[] fighters = ((Players)GameData.GetData<Players>()).ToArray<IFighter>();

		if (fighters != null)
		{
			for (var i = 0; i < fighters.Length; i++)
			{
				// A fighter with another direction gets no widget; two fighters on one side leave
				// the later one bound.
				if (fighters[i].GetComponent<FighterDirection>().FirstDirection == DirectionType.Left)
				{
					fightingScreen.FighterWidgetLeft.Parameter = new FighterWidgetArg(fighters[i]);
				}

				if (fighters[i].GetComponent<FighterDirection>().FirstDirection == DirectionType.Right)
				{
					fightingScreen.FighterWidgetRight.Parameter = new FighterWidgetArg(fighters[i]);
				}
			}
		}

		OnFinished();
	}

	public override void Update(float value = 0)
	{
	}

	public override string StepId { get { return "InitFightingScreenStep"; } }
}
