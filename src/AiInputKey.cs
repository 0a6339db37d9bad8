/*
 * Drives the computer fighter through virtual keys. One VirtualKey is made per configured key, and
 * the same objects are shared by a KeyFacade and by an AiFSM whose current state chooses presses.
 * Start, freed, action and unlock events all end in Input. Input takes scripted keys while
 * tutorial "1" is unfinished and the state machine's choice otherwise, then calls the facade's
 * Check. Action events also switch the FSM state, and Update forwards frame time to the facade.
 */
using com.VelteRel.Utils;
using UnityEngine;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key;
using Privanor;
using Talnorio;

public class AiInputKey
{
    private IFighter _fighter;
    private AiFSM _fsm;
    private KeyFacade _facade;
    private List<VirtualKey> _keys;
    private bool _isStarted;

    private int _count;

    public AiInputKey(IFighter fighter, AiLevel level, ICommandFactory commandFactory)
    {
        _fighter = fighter;

        // The controller and the FSM get separate arrays holding the same VirtualKey objects, so a
        // key pressed by a state is the same object the facade's controller holds.
        _keys = new List<VirtualKey>();
        var allKeys = KeysConfig.I.GetAllKeys();
        foreach (var key in allKeys) _keys.Add(new VirtualKey(key));

        _facade = new KeyFacade(_fighter, new VirtualKeyController(_keys.ToArray()), commandFactory, false);
        _fsm = new AiFSM(level, new AiStateFactory(), _keys.ToArray());
        
        _fighter.OnFreed += OnFreedHandler;
        _fighter.OnActionEvent += OnActionEventHandler;

        // Unlock-driven input is wired only if a Locker is present when this object is built.
        if (_fighter.Root.HasComponent<Locker>())
        {
            _fighter.Root.GetComponent<Locker>().OnUnlocked += OnUnlockHandler;
        }
    }

    private void OnUnlockHandler(Locker locker)
    {
        Input();
    }

    public void Update(float deltaTime)
    {
        _facade.Update(deltaTime);
    }

    public void Start()
    {
        _count++;

        DebugStateAndCases(_fighter);
        _isStarted = true;
        Input();
    }

    /// <summary>
    /// In the tutorial, the AI-input script can report its end. When it does, an active defence is
    /// switched off and on again, and Input is deferred by the script's repeat time on a named
    /// timer. While that timer runs, further freed events issue no input.
    /// </summary>
    private void OnFreedHandler(IFighter fighter)
    {
        if (!TutorialsManager.I.GeTutorialById("1").IsDone)
        {
            var tutorial = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialScreenpaly>();
            if (tutorial != null && tutorial.Has(TutorialScreenplayElementType.AiIinput))
            {
                var tspks = tutorial.Get<TSEAiInputKey>();
                if (tspks.IsEnd)
                {
                    var defence = fighter.Root.GetComponent<Defence>();
                    if (defence.IsActivated)
                    {
                        defence.Off();
                        defence.Do();
                    }
                    
                    TimerManager.Run("Tutorial Ai input", tspks.TimeRepeat, Input);
                    return;
                }
            }

            if (TimerManager.IsRun("Tutorial Ai input"))
            {
                return;
            }
            
            Input();
        }
        else
        {
            DebugStateAndCases(fighter);
            Input();
        }
    }

    private void DebugStateAndCases(IFighter fighter)
    {
        var cases = EnvironmentManager.I.AnalyzeFor(fighter);
        var cCase = "cases:[";
        for (var i = 0; i < cases.Length; i++)
            cCase += cases[i] + (i == cases.Length - 1 ? "]" : ", ");
    }

    private void OnActionEventHandler(IFighter fighter, ActionData actionData)
    {
        var combo = fighter.Root.GetComponent<ComboAbility>();
        var def = fighter.Root.GetComponent<Defence>();
        // An active defence is dropped on any action other than its own start and end and
        // COMBO_PACK4_HIT_3.
        if (def != null && def.IsActivated &&
            actionData.Type != ActionType.DEFENCE_INIT &&
            actionData.Type != ActionType.DEFENCE_END &&
            actionData.Type != ActionType.COMBO_PACK4_HIT_3)
        {
            def.Off();
        }

        // A non-impact action ends any combo: the facade is reset and the combo cleared.
        if (!ImpactsConfig.I.IsImpact(actionData.Type))
        {
            _facade.Reset();
            if (combo != null) combo.Clear();
        }

        // While a combo element remains, the Combo state is chosen and no input is issued here.
        if (combo != null && combo.ComboElement != null)
        {
            _fsm.ChangeState(AiState.AiStateType.Combo);
            return;
        }

        _fsm.ChangeState(StateActionRelationsConfig.I.GetState(actionData.Type));
        DebugStateAndCases(fighter);

        // States whose text contains "Damage", such as Damage and DefenceDamage, choose a key at
        // once instead of waiting for the fighter to be freed.
        if (_fsm.State.ToString().Contains("Damage"))
        {
            Input();
        }
    }

    private void Input()
    {
        if (!TutorialsManager.I.GeTutorialById("1").IsDone)
        {
            TutorialInput();
        }
        else
        {
            _fsm.Input();
        }

        _facade.Check();
    }

    private List<VirtualKey> _virtualKeys;
    private int _index;

    /// <summary>
    /// Cycles through _virtualKeys, wrapping to the first after the last. The list is built once
    /// holding only the "empty" key, so each call presses that key, or nothing if no key has that
    /// id.
    /// </summary>
    private void ForceInput()
    {
        if (_virtualKeys == null)
        {
            _virtualKeys = new List<VirtualKey>();
            _virtualKeys.Add(_keys.Find(c => c.KeyData.Id == "empty"));
            _index = 0;
        }
        VirtualKey key = _virtualKeys[_index];
        _index = _index == _virtualKeys.Count - 1 ? 0 : _index + 1;
        PressKey(key);
    }

    /// <summary>
    /// The key starts as "empty". After SETTED, GOOD_BA_HAND, DIDNT_PUSH_OPPONENT or LEFT_WALK_END
    /// at non-zero distance it becomes "right". Otherwise a coach entry of the step's InputKey
    /// element is advanced and its key used when Next succeeds. Failing that, the AI-input script
    /// is advanced and its key used.
    /// </summary>
    private void TutorialInput()
    {
        var keyName = "empty";
        if (TutorialsManager.I.CurrentlyTutorial.IsStarted)
        {
            var tutorial = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialScreenpaly>();
            if ((_fighter.LastAction == ActionType.SETTED ||
                _fighter.LastAction == ActionType.GOOD_BA_HAND ||
                _fighter.LastAction == ActionType.DIDNT_PUSH_OPPONENT || 
                _fighter.LastAction == ActionType.LEFT_WALK_END)
                && DistanceManager.I.Distance != 0)
            {
                keyName = "right";
            }
            else if (tutorial != null && tutorial.Has(TutorialScreenplayElementType.InputKey)  
                && tutorial.Get<TSEInputKey>().GetByOwner(TutorialOwner.COACH) != null)
            {
               var keyE = tutorial.Get<TSEInputKey>().GetByOwner(TutorialOwner.COACH);
                if (keyE != null && keyE.Next())
                {
                    keyName = keyE.Key;
                }
            }
            else if (tutorial != null && tutorial.Has(TutorialScreenplayElementType.AiIinput))
            {
                var tspks = tutorial.Get<TSEAiInputKey>();
                tspks.Next();
                keyName = tspks.Key;
            }
        }
        
        // Any "right" at zero distance becomes "empty", so it is never pressed there.
        keyName = keyName == "right" && DistanceManager.I.Distance == 0 ? "empty" : keyName;
        PressKey(_keys.Find(c => c.KeyData.Id == keyName));
    }

    /// <summary>
    /// A null key is ignored; a composite key presses each component key found by id in _keys
    /// instead of itself.
    /// </summary>
    private void PressKey(VirtualKey key)
    {
        if (key != null)
        {
            if (key.KeyData.Type == KeyData.KeyType.Composite)
            {
                KeyComposite composite = (KeyComposite)key.KeyData;
                for (int i = 0; i < composite.Keys.Length; i++)
                    _keys.Find(c => c.KeyData.Id == composite.Keys[i]).Down();
            }
            else
            {
                key.Down();
            }
        }
    }
}
