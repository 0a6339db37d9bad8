/*
 * Wires one fighter's input pipeline and routes each key state change through it. KeysManager
 * polls keys through the key controller and raises a change event. The key then passes the combo
 * filter, plus the tutorial filter in tutorial mode, then the Locker check and then the combo
 * sequence manager. If no sequence takes it, the handler chain tries it, outermost first: throw,
 * breaker, defence, composite, move and finally the core handler. Completed or failed sequences
 * run combo steps through a shared Invoker and may advance or rewind the tutorial.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay;
using com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key;
using System;
using Talnorio;

/// <summary>
/// Обработчик нажатия кнопок. Этот класс хранить ссылки на необходимые компоненты для получения ключей, их обработка и вызов команд для вызова действий персонажа(бой).
/// </summary>
public class KeyFacade {

    /// <summary>
    /// Counts instances across all facades; each facade stores its own number in _index.
    /// </summary>
    private static int _countInst = 0;

    private Action<IKey> _onKey;
    private IFighter _fighter;
    private SequenceKeysManager _sequence;
    private KeysManager _keysManager;
    private Invoker _invoker;
    private ICommandFactory _commandFactory;
    private IKeyHandler _keyHandler;
    private SequenceKeysHandler _sequenceKeysHandler;
    private KeyFilter _filter;
    private int _index;
    private bool _tutorial;

    public event Action<IKey> OnKey {
        add { _onKey += value; }
        remove { _onKey -= value; }
    }

    public KeyFacade(IFighter fighter, IKeyController keyController, ICommandFactory commandFactory, bool tutorial = false) {

        _countInst++;
        _index = _countInst;
        _fighter = fighter;
        _invoker = new Invoker();
        _tutorial = tutorial;
        _sequence = new SequenceKeysManager();
        // Loads the key sequences of the combos configured for this fighter's character type.
        var combos = CombosConfig.I.GetByComboId(ComboCharactersRelationsConfig.I.GetCombos(_fighter.Data.CharacterType));
        for (int i = 0; i < combos.Length; i++) {
            _sequence.AddSequence(SequenceKeysConfig.I.GetSequence(combos[i].SequenceKeysId));
        }

        _sequence.OnKeyCompleted += OnKeyCompleted;
        _sequence.OnSequenceCompleted += OnSequenceCompleted;
        _sequence.OnSequenceFaild += OnSequenceFaild;

        _sequenceKeysHandler = new InvokeComboCommandHandler(_sequence, fighter.Root.GetComponent<ComboAbility>(), _invoker, commandFactory);

        _keysManager = new KeysManager(keyController);
        // All configured keys are registered, simple and composite alike.
        _keysManager.AddKey(KeysConfig.I.GetAllKeys());
        _keysManager.OnKeyChangedState += OnKeyChangedStateHandler;

        // Each new wrapper takes the chain built so far as its child, so KeyThrowHandler, built
        // last, sees a key first, and KeyHandlerCore gets what no wrapper claims.
        _keyHandler = new KeyHandlerCore(_fighter, _invoker, commandFactory);
        _keyHandler = new KeyMoveHandler(_keyHandler, _tutorial);
        _keyHandler = new KeyCompositeHandler(_keyHandler);
        _keyHandler = new KeyDefenceHandler(_keyHandler);
        _keyHandler = new KeyBreakerHandler(_keyHandler);
        _keyHandler = new KeyThrowHandler(_keyHandler);

        _fighter.OnActionEvent += OnActionEventHandler;
        _fighter.OnFreed += OnFreedHandler;
        if (_fighter.Root.HasComponent<Locker>()) {
            _fighter.Root.GetComponent<Locker>().OnUnlocked += OnUnlockHandler;
        }

        // The tutorial filter wraps the combo filter, and KeyFilter.Check runs the child first, so
        // a key must pass both.
        _filter = new ComboFilter(_fighter);
        if (_tutorial) {
            _filter = new TutorialFilter(_fighter, _filter);
        }
    }

    /// <summary>
    /// Unlocking reactivates movement and restarts the breaker; it expects the fighter to have Move
    /// and Breaker components.
    /// </summary>
    private void OnUnlockHandler(Locker locker) {
        _fighter.Root.GetComponent<Move>().Activate();
        _fighter.Root.GetComponent<Breaker>().Start();
    }

    private void OnActionEventHandler(IFighter fighter, ActionData actionData) {
        // A hit or a fall drops any half-finished input: handler chain state, key states and
        // partial sequences.
        if (ImpactsConfig.I.IsHit(actionData.Type) || actionData.Type == ActionType.Fall) {
            _keyHandler.Reset();
            _keysManager.Reset();
            _sequence.Reset();
        }
    }

    private void OnFreedHandler(IFighter fighter) {

        // Applies only when the local player is freed after a fall while tutorial "1" is
        // unfinished. If defence is still on, it is switched off, Do is called, and the current
        // tutorial step is completed.
        if (TutorialsManager.I.GeTutorialById("1").IsDone == false && fighter.ID == Game.Profile.Data.Id && fighter.LastAction == ActionType.Fall) {
            Defence defence = _fighter.Root.GetComponent<Defence>();
            if (defence.IsActivated) {
                defence.Off();
                defence.Do();
                TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                TutorialsManager.I.CurrentlyTutorial.Next();
            }
        }
    }

    /// <summary>
    /// The matched key runs its combo step. If that key did not satisfy a tutorial key step, the
    /// sequence is checked against a tutorial sequence step.
    /// </summary>
    private void OnKeyCompleted(SequenceKeysManager.SequenceKeysEventArg arg) {
        _sequenceKeysHandler.Handle(SequenceKeysConfig.I.GetSequence(arg.Id)[arg.Index]);
        if (!CheckKeyTutorial(SequenceKeysConfig.I.GetSequence(arg.Id)[arg.Index].KeyId)) {
            SequenceTutorialSucssec(arg.Id);
        }
    }

    /// <summary>
    /// The final key runs like any other step, and then the tutorial sequence step is checked.
    /// </summary>
    private void OnSequenceCompleted(SequenceKeysManager.SequenceKeysEventArg arg) {
        _sequenceKeysHandler.Handle(SequenceKeysConfig.I.GetSequence(arg.Id)[arg.Index]);
        SequenceTutorialSucssec(arg.Id);
    }

    private void OnSequenceFaild(SequenceKeysManager.SequenceKeysEventArg arg) {
        // A failed sequence passes its first entry to HandleFail and may send the tutorial back to
        // the start of the step group.
        _sequenceKeysHandler.HandleFail(SequenceKeysConfig.I.GetSequence(arg.Id)[0]);
        SequenceTutorialFaild(arg.Id);
    }

    /// <summary>
    /// Эта шляпа обращается к активному обработчику ключей когда он поменял свое состояние.
    /// </summary>
    /// <param name="key">Ключ</param>
    private void OnKeyChangedStateHandler(IKey key) {
        // A key reaches the handler chain only if it passes the filters, the fighter is not
        // locked, and no sequence consumes it. With a Locker present, a Down key that reaches the
        // chain is also checked against the tutorial.
        if (_filter.Check(key)) {
            if (_fighter.Root.HasComponent<Locker>()) {
                if (!_fighter.Root.GetComponent<Locker>().IsLocked) {
                    if (!_sequence.Check(key)) {
                        _keyHandler.Handle(key);
                        if (key.State == KeyState.Down) {
                            CheckKeyTutorial(key.Data.Id);
                        }
                    }
                }
            }
            else {
                // Fighters without a Locker skip the lock and tutorial checks.
                if (!_sequence.Check(key)) {
                    _keyHandler.Handle(key);
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when the local player pressed the key the current tutorial step expects.
    /// That also clears partial sequences and, unless defence is active, completes the step. Step
    /// "1.19" and facades outside tutorial mode always return false.
    /// </summary>
    private bool CheckKeyTutorial(string key) {
        if (!_tutorial || TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Id == "1.19") { return false; }
        TutorialScreenpaly screenpaly = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialScreenpaly>();
        if (screenpaly != null) {
            if (screenpaly.Has(TutorialScreenplayElementType.Key)) {
                if (_fighter.ID == Game.Profile.Data.Id) {
                    TSEKey input = screenpaly.Get<TSEInputKey>().GetByOwner(TutorialOwner.Player);
                    if (input != null && input.Key == key)
                    {
                        _sequence.Reset();
                        if (_fighter.Root.GetComponent<Defence>().IsActivated)
                        {
                            return true;
                        }
                        TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                        TutorialsManager.I.CurrentlyTutorial.Next();
                        return true;
                    }
                }
            }
        }
        else {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Hides and completes the current tutorial step when the local player finishes the sequence
    /// that step names.
    /// </summary>
    private void SequenceTutorialSucssec(string sequence) {
        if (!_tutorial) { return; }
        TutorialScreenpaly screenpaly = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialScreenpaly>();
        if (screenpaly != null) {
            if (screenpaly.Has(TutorialScreenplayElementType.SeqKey)) {
                if (_fighter.ID == Game.Profile.Data.Id) {
                    TSESeqKey seqKey = screenpaly.Get<TSESeqKey>();
                    if (seqKey != null && seqKey.SeqKey == sequence) {
                        TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Hide();
                        TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                        TutorialsManager.I.CurrentlyTutorial.Next();
                    }
                }
            }
        }
    }

    /// <summary>
    /// When the sequence named by the current step fails, rewinds the tutorial to the start step of
    /// that step's Group, if it has one.
    /// </summary>
    private void SequenceTutorialFaild(string sequence) {
        if (!_tutorial) { return; }
        TutorialScreenpaly screenpaly = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<TutorialScreenpaly>();
        if (screenpaly != null) {
            if (screenpaly.Has(TutorialScreenplayElementType.SeqKey)) {
                if (_fighter.ID == Game.Profile.Data.Id) {
                    TSESeqKey seqKey = screenpaly.Get<TSESeqKey>();
                    if (seqKey != null && seqKey.SeqKey == sequence) {
                        Group group = TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Settings.Get<Group>();
                        if (group != null && _fighter.ID == Game.Profile.Data.Id) {
                            TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Hide();
                            TutorialsManager.I.CurrentlyTutorial.GotoStep(group.StartId);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sequence timers advance before key timers on each frame.
    /// </summary>
    public void Update(float deltaTime) {
        _sequence.Update(deltaTime);
        _keysManager.Update(deltaTime);
    }

    public void Check() {
        // Polls keys; state changes come back through OnKeyChangedStateHandler.
        _keysManager.Check();
    }

    /// <summary>
    /// Resets only the key states; sequences and the handler chain keep theirs.
    /// </summary>
    public void Reset() {
        _keysManager.Reset();
    }
}
