/*
 * Creates one view per fighter from its character type, places it at the spawn point matching the
 * fighter's first direction and appends it to the shared view list, then pairs the first two views
 * as opponents and hands them to the distance meter.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using static Game;
using UnityEngine;

public class InitFighterViewsStep : GameStep 
{
	private readonly List<FighterView> _fighterViews;

	public InitFighterViewsStep(IGameData gameData, List<FighterView> fighterViews) : base(gameData)
	{
		_fighterViews = fighterViews;
		if (_fighterViews == null)
		{
			throw new ArgumentNullException("fighterViews");
		}
	}

	public override void Start(SendEvent sendEvent)
	{
		IFighter[] fighters = ((Players)GameData.GetData<Players>()).ToArray<IFighter>();

		if (fighters != null)
		{
			for (var i = 0; i < fighters.Length; i++)
			{
				FighterView fighterView = CharactersFactory.I.Create(fighters[i].Data.CharacterType);
				

				SpawnPoint spawnPoint = SpawnPoints.I.GetPoint(fighters[i].GetComponent<FighterDirection>().FirstDirection);

				// A fighter lacking a view or a spawn point is skipped, so list indices can differ
				// from fighter indices.
				if (fighterView && spawnPoint)
				{
					fighterView.Direction = ((spawnPoint.DirectionType == DirectionType.Left) ? DirectionType.Left : DirectionType.Right);
					spawnPoint.Set(fighterView.transform);
					fighterView.Parameter = new NewControlFighterViewArg(fighters[i]);
					_fighterViews.Add(fighterView);
				}
			}
		}

		// Needs at least two views in the list; fewer makes these indexers throw.
		_fighterViews[0].Opponent = _fighterViews[1];
		_fighterViews[1].Opponent = _fighterViews[0];

		DistanceMeter.I.SetFightView(_fighterViews[0], _fighterViews[1]);

		OnFinished();
	}

	public override void Update(float value = 0)
	{
	}

	public override string StepId { get { return "InitFighterViewsStep"; } }
}
