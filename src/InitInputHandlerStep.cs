/*
 * Looks up the view owned by the local profile in the shared view list, logs it and finishes at
 * once; the lookup result is only logged.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using static Game;

public class InitInputHandlerStep : GameStep
{
    private readonly List<FighterView> _fighterViews;

	public InitInputHandlerStep(IGameData gameData, List<FighterView> fighterViews) : base(gameData)
	{
		_fighterViews = fighterViews;
		if (_fighterViews == null)
		{
			throw new ArgumentNullException("fighterViews");
		}
	}

	public override void Start(SendEvent sendEvent)
	{
		// Find returns null when no view matches, and the log then shows nothing after the equals
		// sign.
		FighterView fighter = _fighterViews.Find(c => c.Parameter.Id == Game.Profile.Data.Id);

                DebugManager.Log("------------ Start fighter = " + fighter);

		OnFinished();
	}

	public override void Update(float value = 0)
	{
    }

	public override string StepId { get { return "InitInputHandlerStep"; } }
}
