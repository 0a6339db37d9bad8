/*
 * Turns sequence keys into fighter commands. Handler runs a key's command at once when the
 * ComboAbility is idle. While the fighter is busy with a started combo, it queues the command and
 * invokes again on each OnFreed event until BufferIsEmpty. _isStarted tracks whether a combo is
 * under way. _isCompleted records that the last key was queued, and while it is set, further keys
 * reset the SequenceKeysManager instead.
 */
using System;
using com.VelteRel.Games.TribalFight;

namespace Talnorio
{
	public class InvokeComboCommandHandler : SequenceKeysHandler
	{
		private ComboAbility _fighter;
		private Invoker _invoker;
		private ICommandFactory _commandFactory;
		private bool _isSubscribed;
		private bool _isCompleted;
		private bool _isStarted;
		private SequenceKeysManager _manager;

		public InvokeComboCommandHandler(SequenceKeysManager manager, ComboAbility fighter, Invoker invoker, ICommandFactory commandFactory)
		{
            this._fighter = fighter;
            this._invoker = new Invoker();
            this._commandFactory = commandFactory;
            this._manager = manager;
        }

		private void Subscribe()
		{
			if (this._isSubscribed)
			{
				return;
			}
			this._isSubscribed = true;
            // Subscribed only while commands wait in the invoker. The flag stops the handler from
            // being attached twice.
            this._fighter.OnFreed += new Action<com.VelteRel.Games.TribalFight.Data.Fighter.IFighter>(this.OnFreedHandler);
		}

		private void Unsubscribe()
		{
			if (!this._isSubscribed)
			{
				return;
			}
			this._isSubscribed = false;
            this._fighter.OnFreed -= new Action<com.VelteRel.Games.TribalFight.Data.Fighter.IFighter>(this.OnFreedHandler);
		}

		private void OnFreedHandler(com.VelteRel.Games.TribalFight.Data.Fighter.IFighter fighter)
		{
			// When nothing is left, the combo ends: the handler detaches, clears the ComboAbility
			// and drops the completed flag so that new keys are accepted.
			if (this._invoker.BufferIsEmpty)
			{
				this.Unsubscribe();
				this._fighter.Clear();
				this._isCompleted = false;
				return;
			}
			this._invoker.Invoke();
		}

		protected override bool Handler(SequenceKeysData.SequenceKey key)
		{
			bool result;
			if (this._isCompleted)
			{
				// Keys arriving after the last one was queued are refused and the manager's
				// progress is wiped. Returning false passes the key to a child handler if one
				// exists.
				this._manager.Reset();
				result = false;
			}
			else
			{
				// A combo stays started only while the fighter still has a ComboElement.
				this._isStarted = (this._fighter.ComboElement != null && this._isStarted);
				if (!this._isCompleted && key.IsLast && this._isStarted)
				{
					this._isCompleted = true;
				}

				if (!this._fighter.IsBusy)
				{
					this._isStarted = true;
					this._invoker.Add(this._commandFactory.CreateCommand(key.Command, this._fighter));
					this._invoker.Invoke();
					// The last key arrived with the fighter idle and has already run, so there is
					// nothing to wait for.
					if (this._isCompleted)
					{
						this._isCompleted = false;
					}
				}
				else if (this._isStarted)
				{
					// The fighter is busy but mid-combo, so the command is queued for
					// OnFreedHandler. If the fighter is busy and no combo has started, the key is
					// dropped but still reported as handled.
					this._invoker.Add(this._commandFactory.CreateCommand(key.Command, this._fighter));
					this.Subscribe();
				}
				result = true;
			}
			return result;
		}

		protected override bool HandlerFail(SequenceKeysData.SequenceKey key)
		{
			// Fail commands skip the busy check and run at once.
			this._invoker.Add(this._commandFactory.CreateCommand(key.CommandFaild, this._fighter));
			this._invoker.Invoke();
            return true;
        }
	}
}
