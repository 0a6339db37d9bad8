/*
 * Wires a fighter's input. Key state changes from a KeysManager pass a ComboFilter and then the
 * fighter's combo sequences. Only keys that no sequence takes reach a chain of ordinary key
 * handlers. Sequence events are resolved to SequenceKey entries through SequenceKeysConfig and
 * handed to an InvokeComboCommandHandler. Hits or throws reset all input state. Update advances
 * timers, and Check forwards to KeysManager.Check.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using System;

namespace Talnorio
{
	public class TutorialKeyFacade
	{
		private Action<IKey> _onKey;

		private IFighter _fighter;

		private SequenceKeysManager _sequence;

		private KeysManager _keysManager;

		private Invoker _invoker;

		private ICommandFactory _commandFactory;

		private IKeyHandler _keyHandler;

		private SequenceKeysHandler _sequenceKeysHandler;

		private KeyFilter _filter;

		/// <summary>
		/// Counts the instances ever created, and _index keeps this instance's number.
		/// </summary>
		private static int _countInst;

		private int _index;

		private bool _tutorial;

		public event Action<IKey> OnKey
		{
			add
			{
				this._onKey = (Action<IKey>)Delegate.Combine(this._onKey, value);
			}
			remove
			{
				this._onKey = (Action<IKey>)Delegate.Remove(this._onKey, value);
			}
		}

		public TutorialKeyFacade(IFighter fighter, IKeyController keyController, ICommandFactory commandFactory, bool tutorial = false)
		{
			TutorialKeyFacade._countInst++;
            this._index = TutorialKeyFacade._countInst;
            this._fighter = fighter;
            this._invoker = new Invoker();
            this._tutorial = tutorial;
            this._sequence = new SequenceKeysManager();
			// Combos are chosen by the fighter's character type. Each combo's SequenceKeysId must
			// resolve to a SequenceKeysData in SequenceKeysConfig.
			ComboData[] byComboId = CombosConfig.I.GetByComboId(ComboCharactersRelationsConfig.I.GetCombos(this._fighter.Data.CharacterType));
			for (int i = 0; i < byComboId.Length; i++)
			{
				this._sequence.AddSequence(new SequenceKeysData[] { SequenceKeysConfig.I.GetSequence(byComboId[i].SequenceKeysId) });
			}
			this._sequence.OnKeyCompleted += new SequenceKeysManager.SequenceKeysEventHandler(this.OnKeyCompleted);
            this._sequence.OnSequenceCompleted += new SequenceKeysManager.SequenceKeysEventHandler(this.OnSequenceCompleted);
            this._sequence.OnSequenceFaild += new SequenceKeysManager.SequenceKeysEventHandler(this.OnSequenceFaild);
			// The combo handler drives the ComboAbility component on the fighter's Root.
			this._sequenceKeysHandler = new InvokeComboCommandHandler(this._sequence, fighter.Root.GetComponent<ComboAbility>(), this._invoker, commandFactory);
            this._keysManager = new KeysManager(keyController);
            this._keysManager.AddKey(KeysConfig.I.GetAllKeys());
            this._keysManager.OnKeyChangedState += new Action<IKey>(this.OnKeyChangedStateHandler);
            // Each handler wraps the previous one. KeyThrowHandler ends up as the object
            // _keyHandler refers to, and the core handler holding this facade's invoker is
            // innermost.
            this._keyHandler = new KeyHandlerCore(this._fighter, this._invoker, commandFactory);
            this._keyHandler = new KeyMoveHandler(this._keyHandler, false);
            this._keyHandler = new KeyCompositeHandler(this._keyHandler);
            this._keyHandler = new KeyDefenceHandler(this._keyHandler);
            this._keyHandler = new KeyBreakerHandler(this._keyHandler);
            this._keyHandler = new KeyThrowHandler(this._keyHandler);
            this._fighter.OnActionEvent += new Action<IFighter, ActionData>(this.OnActionEventHandler);
            this._fighter.OnFreed += new Action<IFighter>(this.OnFreedHandler);
			// Only fighters with a Locker get movement activated and the Breaker started when they
			// unlock.
			if (this._fighter.Root.HasComponent<Locker>())
			{
                this._fighter.Root.GetComponent<Locker>().OnUnlocked += new Action<Locker>(this.OnUnlockHandler);
            }
            this._filter = new ComboFilter(this._fighter);
		}

		private void OnUnlockHandler(Locker locker)
		{
            this._fighter.Root.GetComponent<Move>().Activate();
            this._fighter.Root.GetComponent<Breaker>().Start();
		}

		private void OnActionEventHandler(IFighter fighter, ActionData actionData)
		{
			// A hit type per ImpactsConfig, or a throw, clears the key handlers, the key states
			// and the sequence progress, so an interrupted combo starts over.
			if (ImpactsConfig.I.IsHit(actionData.Type) || actionData.Type == ActionType.Throw)
			{
                this._keyHandler.Reset();
                this._keysManager.Reset();
                this._sequence.Reset();
            }
		}

		private void OnFreedHandler(IFighter fighter)
		{
		}

		private void OnKeyCompleted(SequenceKeysManager.SequenceKeysEventArg arg)
		{
            // arg.Index picks the key just pressed within the sequence named by arg.Id.
            this._sequenceKeysHandler.Handle(SequenceKeysConfig.I.GetSequence(arg.Id)[arg.Index]);
		}

		private void OnSequenceCompleted(SequenceKeysManager.SequenceKeysEventArg arg)
		{
            this._sequenceKeysHandler.Handle(SequenceKeysConfig.I.GetSequence(arg.Id)[arg.Index]);
		}

		private void OnSequenceFaild(SequenceKeysManager.SequenceKeysEventArg arg)
		{
            // Always uses the sequence's first key, whose CommandFaild runs; arg.Index is not
            // read.
            this._sequenceKeysHandler.HandleFail(SequenceKeysConfig.I.GetSequence(arg.Id)[0]);
		}
		private void OnKeyChangedStateHandler(IKey key)
		{
			if (this._filter.Check(key))
			{
				// добавлено для предотвращения активации пользовательского ввода если произведена комбинация или ввод ключей еще не произведен полностью
				if (this._fighter.Root.HasComponent<Locker>())
				{
					// While the fighter is locked, short-circuit evaluation skips the sequence
					// check, so combo progress does not advance and no key is handled.
					if (!this._fighter.Root.GetComponent<Locker>().IsLocked && !this._sequence.Check(key))
					{
						this._keyHandler.Handle(key);
					}
				}
				else if (!this._sequence.Check(key))
				{
					this._keyHandler.Handle(key);
				}
			}
		}

		public void Update(float deltaTime)
		{
            this._sequence.Update(deltaTime);
            this._keysManager.Update(deltaTime);
		}

		public void Check()
		{
            this._keysManager.Check();
		}

		public void Reset()
		{
            this._keysManager.Reset();
		}
	}
}
