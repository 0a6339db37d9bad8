/*
 * Models one fighter: its id, data, current action and busy state, plus events that other
 * components subscribe to. Setting Action marks the fighter busy and starts a timer, keyed by
 * character type plus id, for the configured duration of that action. When the timer fires, or
 * IsBusy is cleared directly, the action resets to Still and OnFreed is raised. A health listener
 * compares each new health with the last value it saw and raises OnDamaged only when health goes
 * down.
 */
using System;

using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter.Actions;
using com.VelteRel.Net.Parse;
using com.VelteRel.Utils;
using com.VelteRel.Games.TribalFight.Actions;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
	public partial interface IFighter : IPlayer, IParserData
	{
		DirectionType LookAt { get; set; }
	}

	public class Fighter : IFighter
	{
		public readonly DirectionType CornerOfRing;

		private float _pevHealth;
		
		public string ID { get; private set; }

		private Action<IFighter> _onAction;
		public event Action<IFighter> OnAction {
			add { _onAction += value; }
			remove { _onAction -= value; }
		}

		private Action<IFighter, ActionData> _onActionEvent;
		public event Action<IFighter, ActionData> OnActionEvent {
			add { _onActionEvent += value; }
			remove { _onActionEvent -= value; }
		}

		private Action<IFighter> _onDamaged;
		public event Action<IFighter> OnDamaged {
			add { _onDamaged += value; }
			remove { _onDamaged -= value; }
		}

		private Action<IFighter> _onFreed;
		public event Action<IFighter> OnFreed {
			add { _onFreed += value; }
			remove { _onFreed -= value; }
		}
		
		public Fighter ( string id, FighterData data )
		{
			ID = id;
			Data = data;
			// Seeds the previous health so the first change is compared with the starting value:
			// 100 dropping to 80 raises OnDamaged, while a later rise to 90 only updates the
			// stored value.
			_pevHealth = Data.Health;
			Data.OnHealth += () => {
				if ( _pevHealth != Data.Health ) {
					bool isDamaged = _pevHealth > Data.Health;
					_pevHealth = Data.Health;

					if ( isDamaged && _onDamaged != null )
						_onDamaged ( this );
				}
			};
		}

		public ActionType LastAction { get; private set; }
		private ActionType _action;
		public virtual ActionType Action {
			get {
				return _action;
			}
			set {
				_action = value;
				// Still, StandUp and Empty are not recorded, so LastAction keeps the last action
				// that is none of these.
				if ( _action != ActionType.Still && _action != ActionType.StandUp && _action != ActionType.Empty )
					LastAction = _action;
				// The fighter is marked busy before the timer starts because the IsBusy setter
				// stops the timer under the same key; in the other order, a free fighter would
				// lose its new timer.
				IsBusy = true;

				TimerManager.Run ( Data.CharacterType + ID, ActionDurationConfig.I.GetDuration ( Action, Data.CharacterType ),
				                  () => {
					// If the fighter was still busy, clearing IsBusy raises OnFreed through the
					// setter. If it was already free, the setter does nothing and OnFreed is
					// raised below instead, so it fires once either way.
					bool isBusy = IsBusy;
					IsBusy = false;
					if ( !isBusy && _onFreed != null )
						_onFreed ( this );
				});
				InternalActionHandler ();
				if ( _onActionEvent != null )
					_onActionEvent ( this, _actionData );
			}
		}

		protected virtual void InternalActionHandler ()
		{}
		
		public void Update ( float value )
		{}

		public void Destroy ()
		{}

		public FighterData Data { get; private set; }

		public IFighter Root { get; set; }

		private bool _isBusy = false;

		public bool IsBusy {
			get { return _isBusy; }
			set {
				if ( _isBusy != value ) {
					_isBusy = value;
					TimerManager.Stop ( Data.CharacterType + ID );
					if ( !_isBusy ) {
						_action = ActionType.Still;
						InternalFreedHandler ();
						if ( _onFreed != null )
							_onFreed ( this );
					}
				}
			}
		}

		protected virtual void InternalFreedHandler ()
		{}
		
		private ActionData _actionData;
		public void DoAction ( ActionData action ) {
			if ( action == null )
				return;

			_actionData = action;
			TimerManager.Stop ( Data.CharacterType + ID );
			Action = _actionData.Type;
		}

		public DirectionType LookAt { get; set; }

		public T GetComponent<T> () where T : IFighter
		{
			// Only this object itself can match, cast through object so any interface or base type
			// it satisfies returns it; when it is not a T, Convert.ChangeType is called with null.
			return this is T ? ( T )( object )this : ( T ) Convert.ChangeType ( null, typeof ( T ) );
		}

		public bool HasComponent<T> () where T : IFighter
		{
			return ( this is T ? true : false );
		}
	}
}
