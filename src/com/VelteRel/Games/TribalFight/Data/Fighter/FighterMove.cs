/*
 * Tracks a fighter's place on a short track and the gap to the opponent, and uses them to decide
 * which steps are allowed. A move runs in two phases: a Beging method applies the position change
 * at once and sets a moving flag, then the matching Finish method clears the flag and raises
 * OnMoveFinish. Finish is called either directly or from OnFreed after a Move action. With a
 * linked opponent, each step also changes the opponent's DistanceAhead, so both sides count the
 * same gap. FaildMoving undoes a started move, and the command and timeout overrides do nothing or
 * return an empty command.
 */
using System;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
	public class FighterMove : AbstractFighterActiveComponent
	{
		public enum DirectionType
		{
			Forward,
			Backward
		}

		private const int Points = 5;

		private const int MaxDistanceAhaed = 3;

		/// <summary>
		/// After the constructor and after each move, DistanceBehind is set to _point minus 1, and
		/// the Can checks keep _point within 1..5.
		/// </summary>
		private int _point;

		private int _distanceBehind;

		private int _distanceAhead;

		private Action _onMoveFinish;

		private FighterMove _opponent;

		internal int DistanceBehind
		{
			get
			{
				return this._distanceBehind;
			}
			private set
			{
				if (this._distanceBehind != value)
				{
					this._distanceBehind = value;
				}
			}
		}

		internal int DistanceAhead
		{
			get
			{
				return this._distanceAhead;
			}
			private set
			{
				if (this._distanceAhead != value)
				{
					this._distanceAhead = value;
				}
			}
		}

		public event Action OnMoveFinish
		{
			add
			{
				this._onMoveFinish += value;
			}
			remove
			{
				this._onMoveFinish -= value;
			}
		}

		public bool IsMovingToForward
		{
			get;
			private set;
		}

		public bool IsMovingToBackward
		{
			get;
			private set;
		}

		public bool IsMoving
		{
			get
			{
				return this.IsMovingToForward || this.IsMovingToBackward;
			}
		}

		public DirectionType Direction
		{
			get;
			private set;
		}

		/// <summary>
		/// With a linked opponent, closeness is read from the opponent's gap and is false while the
		/// opponent is in a backward move.
		/// </summary>
		public bool IsOpponentClose
		{
			get
			{
				if (this._opponent == null)
				{
					return this.DistanceAhead == 0;
				}
				return this._opponent.DistanceAhead == 0 && !this._opponent.IsMovingToBackward;
			}
		}

		public bool CanMoveToForward
		{
			get
			{
				// From the start state (point 2, ahead 2), forward is allowed twice and ends at
				// point 4, ahead 0; a third try fails because the gap would drop below zero.
				return this.DistanceAhead - 1 >= 0 && this._point + 1 <= 5;
			}
		}

		public bool CanMoveToBackward
		{
			get
			{
				// Backward needs a free point behind and a gap that stays at most 3. From the
				// start state, one step back reaches point 1, ahead 3, and the next step back
				// fails.
				return this.DistanceBehind - 1 >= 0 && this._point - 1 >= 1 && this.DistanceAhead + 1 <= 3;
			}
		}

		public FighterMove(IFighter childHandler, FighterMove opponent = null) : base(childHandler)
		{
			// The fighter starts at point 2 with one point free behind and a gap of 2, and
			// Deactive keeps the component off until a move begins.
			this._point = 2;
			this.DistanceBehind = this._point - 1;
			this.DistanceAhead = 2;
			this._opponent = opponent;
			base.Deactive();
			this.OnFreed += new Action<IFighter>(this.OnFreedHandler);
		}

		private void OnFreedHandler(IFighter fighter)
		{
			// Only a release after a Move action ends a move; other actions leave the moving flags
			// as they are.
			if (this.LastAction.ToString().Contains("Move"))
			{
				if (this.IsMovingToForward)
				{
					this.MoveToForwardFinish();
					return;
				}
				if (this.IsMovingToBackward)
				{
					this.MoveToBackwardFinish();
					return;
				}
			}
		}

		private void StartTimeoutMove()
		{
			TimerManager.Run("FighterMove" + base.Data.CharacterType + ID + "_Moving", ActionDurationConfig.I.GetDuration(base.Action, base.Data.CharacterType), new Action(this.OnTimeoutMoveHandler), null);
		}

		private void StopTimeoutMove()
		{
			TimerManager.Stop("FighterMove" + base.Data.CharacterType + ID + "_Moving");
		}

		private void OnTimeoutMoveHandler()
		{
		}

		public bool MoveToForwardBeging()
		{
			// A begin is refused while either flag is set, so one move must finish before the next
			// starts.
			if (!this.IsMoving)
			{
				this.IsMovingToForward = this.MoveToForward();
				if (this.IsMovingToForward)
				{
					base.Active();
				}
				return this.IsMovingToForward;
			}
			return false;
		}

		public void MoveToForwardFinish()
		{
			if (this.IsMovingToForward)
			{
				base.Active();
				this.IsMovingToForward = false;
				if (this._onMoveFinish != null)
				{
					this._onMoveFinish();
				}
			}
		}

		public bool MoveToBackwardBeging()
		{
			if (!this.IsMoving)
			{
				this.IsMovingToBackward = this.MoveToBackward();
				if (this.IsMovingToBackward)
				{
					base.Active();
				}
				return this.IsMovingToBackward;
			}
			return false;
		}

		internal bool MoveToForward()
		{
			if (!this.CanMoveToForward)
			{
				return false;
			}
			this.IsMovingToBackward = false;
			this.Direction = DirectionType.Forward;
			this._point++;
			this.DistanceAhead--;
			this.DistanceBehind = this._point - 1;
			if (this._opponent != null)
			{
				// This keeps the opponent's gap in step with this one without consulting the
				// opponent's own Can checks.
				this._opponent.DistanceAhead--;
			}
			return true;
		}

		internal bool MoveToBackward()
		{
			if (!this.CanMoveToBackward)
			{
				return false;
			}
			this.IsMovingToForward = false;
			this.Direction = DirectionType.Backward;
			this._point--;
			this.DistanceAhead++;
			this.DistanceBehind = this._point - 1;
			if (this._opponent != null)
			{
				this._opponent.DistanceAhead++;
			}
			return true;
		}

		public void MoveToBackwardFinish()
		{
			if (this.IsMovingToBackward)
			{
				base.Active();
				this.IsMovingToBackward = false;
				if (this._onMoveFinish != null)
				{
					this._onMoveFinish();
				}
			}
		}

		public void FaildMoving()
		{
			// The flag is cleared first, then the opposite step rolls the position back, subject
			// to the usual Can checks. The second branch cannot run after the first, because
			// MoveToForward does not set IsMovingToForward.
			if (this.IsMovingToBackward)
			{
				this.IsMovingToBackward = false;
				this.MoveToForward();
			}
			if (this.IsMovingToForward)
			{
				this.IsMovingToForward = false;
				this.MoveToBackward();
			}
			this.StopTimeoutMove();
		}

		public void ResetAllFlagsOfMoving()
		{
			this.IsMovingToForward = (this.IsMovingToBackward = false);
		}

		public void SetOpponent(FighterMove opponent)
		{
			this._opponent = opponent;
		}

		public override void Active()
		{
		}

		internal override Commands.CommandOld GetCommand()
		{
			return new Commands.EmptyCommandOld();
		}

		public override void CreateCommand()
		{
		}

		protected override void StartTimeoutToUnlock()
		{
		}
	}
}
