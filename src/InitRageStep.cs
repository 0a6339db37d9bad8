/*
 * Rage widgets are gathered once when the step is constructed, so widgets created afterwards are
 * not bound. Start matches widgets to fighters by side and then finishes in the same call.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using UnityEngine;

/// <summary>
/// Collects rage widgets at construction; Start hands each widget the rage of the fighter on its side.
/// </summary>
public class InitRageStep : GameStep
{
    private readonly RageWidget[] _rageWidgets;
    
    public InitRageStep(IGameData gameData) : base(gameData)
	{
        _rageWidgets = UnityEngine.Object.FindObjectsOfType<RageWidget>();
	}

	public override void Start(SendEvent sendEvent)
	{
        if (_rageWidgets != null)
        {
            IFighter[] fighters = ((Players)GameData.GetData<Players>()).ToArray<IFighter>();

            foreach (var iFighter in fighters)
            {
                foreach (var rageWidget in _rageWidgets)
                {
                    // Every widget on a fighter's side receives that fighter's rage; if two
                    // fighters share a side, the later fighter in the array wins.
                    if (rageWidget.Direction == iFighter.GetComponent<FighterDirection>().FirstDirection)
                    {
                        rageWidget.Parameter = new RageWidgetArg(iFighter.GetComponent<FighterRage>());
                    }
                }
            }
        }

        OnFinished();
	}

    public override void Update(float value = 0)
	{
	}

    public override string StepId { get { return "InitInputHandlerStep"; } }
}
