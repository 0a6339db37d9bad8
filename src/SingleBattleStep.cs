/*
 * Drives a single-player fight as a game step. The constructor builds chains of action and damage
 * handlers. Start reads the fighters and the key and AI input from the shared game data. It also
 * subscribes to each fighter's action, freed and damage events and to the global box-fight event.
 * Those handlers update rage, combos, impact history and triggers, apply damage and actions, and
 * send animations to the matching view. When a fighter falls with no rounds left, the result goes
 * to the referee data and out as an event, and the step finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Events;
using UnityEngine;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight.Actions;

public class SingleBattleStep : GameStep
{
    private List<FighterView> _fighterViews;

    private IFighter[] _fighters;

    private IActionHandler _boxActionHandler;

    private IActionHandler _actionHandler;

    private SendEvent _sendEvent;

    private DamageHandler _boxHitDamageHandler;

    private DamageHandler _damageHandler;

    private KeyFacade _fighterKeyCore;
    private AiInputKey _ai;

    public SingleBattleStep(IGameData gameData, List<FighterView> fighterViews)
        : base(gameData)
    {
        this._fighterViews = fighterViews;

        // Each handler wraps the previous one, so TutorialWeakPunchHandler is the outer entry
        // point and ActionHandlerCore is innermost.
        this._actionHandler = new ActionHandlerCore();
        this._actionHandler = new FireballHandler(this._actionHandler);
        this._actionHandler = new FallDownHandler(this._actionHandler);
        this._actionHandler = new BreakerHandler(this._actionHandler);
        this._actionHandler = new TutorialWeakPunchHandler(this._actionHandler);

        this._boxActionHandler = new BoxActionHandlerCore();
        this._boxActionHandler = new ThrowHandler(this._boxActionHandler);

        this._boxHitDamageHandler = new BaseDamageHandler();

        // BreakerDamageHandler wraps FireballDamageHandler. Box hits use the separate
        // BaseDamageHandler.
        this._damageHandler = new FireballDamageHandler();
        this._damageHandler = new BreakerDamageHandler(this._damageHandler);
    }

    public override void Start(SendEvent sendEvent)
    {
        _sendEvent = sendEvent;

        // The win logic below reads indexes 0 and 1 of this array, so it expects two fighters.
        _fighters = ((Players)GameData.GetData<Players>()).ToArray<IFighter>();
        KeyCoreData d = (KeyCoreData)GameData.GetData<KeyCoreData>();
        // Without KeyCoreData there is no key or AI input, and Update then only advances timers.
        if (d != null)
        {
            _fighterKeyCore = d.Facade;
            _ai = d.AiInputKey;
        }

        foreach (IFighter f in _fighters)
        {
            f.OnActionEvent += OnActionHandler;
            f.OnFreed += OnFreedHandler;
            f.OnDamaged += OnDamagedHandler;
        }

        // This static subscription is removed only when the battle ends in OnDamagedHandler.
        BoxFightSystemManager.OnBoxFightSystemManagerAction += OnBoxFightSystemManagerActionHandler;
    }

    private void OnBoxFightSystemManagerActionHandler(BoxFightType boxFightType, string fId, string opponentId)
    {
        // Box fights are handled only while the fighters stand at zero distance.
        if(DistanceManager.I.Distance != 0)
        {
            return;
        }

        IFighter fighter = Fighters.I.Get(fId);
        IFighter opponent = Fighters.I.Get(opponentId);

        ImpactHistory impactHistory = fighter.Root.GetComponent<ImpactHistory>();

        // The newest ImpactHistory entry is the impact for box-hit damage when that component
        // exists. Otherwise the fighter's LastAction is used.
        ActionType lastImpact = impactHistory != null ? impactHistory[impactHistory.Count - 1] : fighter.LastAction;

        TriggerController triggerController = fighter.Root.GetComponent<TriggerController>();
        if(triggerController != null)
        {
            // With a TriggerController present, the box action and damage run only while the
            // trigger is not used. Use is called first, and OnActionHandler resets the trigger on
            // each matching action.
            if( !triggerController.IsUsed)
            {
                triggerController.Use();

                this._boxActionHandler.Handle(fighter, null);
                this._boxHitDamageHandler.Handle(fighter, lastImpact);
            }
        }
        else
        {
            UnityEngine.Debug.Log("s");
            this._boxActionHandler.Handle(fighter, null);
            this._boxHitDamageHandler.Handle(fighter, lastImpact);
        }
    }

    private void OnDamagedHandler(IFighter fighter)
    {
        // At zero or below health this fighter loses the round. Statistics are recorded for both
        // sides where present, and the opponent is passed to the round manager as winner.
        if (fighter.Data.Health <= 0)
        {
            if (fighter.Root.HasComponent<Statistics>())
                fighter.Root.GetComponent<Statistics>().Lost();

            if (Fighters.I.GetOpponentFor(fighter).Root.HasComponent<Statistics>())
                Fighters.I.GetOpponentFor(fighter).Root.GetComponent<Statistics>().Won();

            RoundsManager.I.FinishRound(Fighters.I.GetOpponentFor(fighter));

            // With no rounds left the battle ends. The winner is whichever of the first two
            // fighters fell not, for example if fighter 1 falls, fighter 0 wins.
            if (!RoundsManager.I.IsHaveSomeelseRounds)
            {
                RefereeData d = (RefereeData)GameData.GetData<RefereeData>();
                d.LosserId = fighter.ID;
                d.WinnerId = this._fighters[0].ID == fighter.ID ? this._fighters[1].ID : this._fighters[0].ID;

                _sendEvent(new BattleFinishedEvent(d.WinnerId, d.LosserId));

                BoxFightSystemManager.OnBoxFightSystemManagerAction -= OnBoxFightSystemManagerActionHandler;
                this.OnFinished();
            }
        }
    }

    private void OnFreedHandler(IFighter fighter)
    {
        // When the combo's element count equals the fighter's current element index, the combo
        // progress is cleared. GetByComboId gets one id, and its first result is used.
        var comboAbility = fighter.GetComponent<ComboAbility>();
        if ((comboAbility != null) && (comboAbility.ComboElement != null))
        {
            var combo = CombosConfig.I.GetByComboId(new string[] { comboAbility.ComboElement.ComboId })[0];

            if (combo.Count == comboAbility.ComboElement.Index)
            {
                comboAbility.Clear();
            }
        }
    }

    private void OnActionHandler(IFighter fighter, ActionData actionData)
    {
        // Events whose type no longer matches the fighter's current action are ignored.
        if (fighter.Action != actionData.Type) return;

        fighter.Root.GetComponent<ActionAutomat>().SetAction(actionData.Type);

        // Rage grows by the fighter's own action against the other's.
        var fighterRage = fighter.Root.GetComponent<FighterRage>();
        if (fighterRage != null)
        {
            fighterRage.CheckAccumulationConditions(fighter.Action, Fighters.I.GetOpponentFor(fighter).Action);
        }

        foreach (var view in this._fighterViews)
        {
            if (view.Parameter.Id == fighter.ID)
            {
                var comboAbility = fighter.Root.GetComponent<ComboAbility>();
                TriggerController triggerController = fighter.Root.GetComponent<TriggerController>();

                // A hit action while a combo is in progress ends that combo.
                if ((comboAbility != null) && (comboAbility.ComboElement != null) && ImpactsConfig.I.IsHit(actionData.Type))
                {
                    comboAbility.Clear();
                }
                if(triggerController != null)
                {
                    triggerController.Reset();
                }

                var impactHistory = fighter.Root.GetComponent<ImpactHistory>();
                if ((impactHistory != null) && (ImpactsConfig.I.IsImpact(actionData.Type)))
                {
                    impactHistory.Add(actionData.Type);
                }

                // Damage is applied before the action chain runs. The view then plays the
                // animation named by the action's AttributeAnimation.
                this._damageHandler.Handle(fighter, actionData.Type);

                this._actionHandler.Handle(fighter, actionData);

                view.ReadActionEvent(new ActionEvent(fighter.ID, fighter.Action, CommandType.Done, actionData.GetAttribute<AttributeAnimation>().Animation, null));
            }
        }
    }

    public override void Update(float value = 0f)
    {
        // Timers advance by the value passed to the step, while key and AI input use Unity's frame
        // delta time.
        TimerManager.UpdateTime(value);

        if (this._fighterKeyCore != null)
        {
            this._fighterKeyCore.Update(Time.deltaTime);
            this._fighterKeyCore.Check();
        }

        if (this._ai != null)
        {
            this._ai.Update(Time.deltaTime);
        }
    }

    public override string StepId
    {
        get
        {
            return "SingleBattleStep";
        }
    }
}
