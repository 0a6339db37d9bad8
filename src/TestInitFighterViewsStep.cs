/*
 * Builds one FighterView per fighter in Players, places each at the spawn point chosen by that
 * fighter's first direction, pairs views 0 and 1 as opponents, registers them with the test input
 * manager and distance meter, and then finishes immediately.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class TestInitFighterViewsStep : GameStep
{
    private readonly List<FighterView> _fighterViews;

    public TestInitFighterViewsStep(IGameData gameData, List<FighterView> fighterViews)
        : base(gameData)
    {
        // The caller's list is stored by reference, and Start appends the created views to it.
        _fighterViews = fighterViews;

        if (_fighterViews == null)
        {
            throw new ArgumentNullException("fighterViews");
        }

        Debug.Log("_fighterViews.Count = " + _fighterViews.Count);
    }

    public override void Start(SendEvent sendEvent)
    {
        IFighter[] fighters = ((Players)GameData.GetData<Players>()).ToArray<IFighter>();
        if (fighters != null)
        {
            for (int i = 0; i < fighters.Length; i++)
            {
                FighterView fighterView = CharactersFactory.I.Create(fighters[i].Data.CharacterType);
                SpawnPoint spawnPoint = SpawnPoints.I.GetPoint(fighters[i].GetComponent<FighterDirection>().FirstDirection);
                // A fighter whose view or spawn point is missing is skipped, which shifts the
                // indices of later views.
                if (fighterView && spawnPoint)
                {
                    // The view faces R only on an R spawn point; any other direction becomes L.
                    fighterView.Direction = spawnPoint.DirectionType == DirectionType.R ? DirectionType.R : DirectionType.L;
                    spawnPoint.Set(fighterView.transform);
                    fighterView.Parameter = new NewControlFighterViewArg(fighters[i]);
                    _fighterViews.Add(fighterView);
                }
            }
        }

        // At least two views must have been added, or this indexing throws. View 0 becomes the
        // input-controlled fighter.
        _fighterViews[0].Opponent = _fighterViews[1];
        _fighterViews[1].Opponent = _fighterViews[0];

        TestInputManager.I._Fighters = fighters;

        TestInputManager.I.FighterView = _fighterViews[0];
        TestInputManager.I.FighterViewOpponet = _fighterViews[1];
        DistanceMeter.I.SetFightView(_fighterViews[0], _fighterViews[1]);

        base.OnFinished();
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "InitFighterViewsStep"; }
    }
}
