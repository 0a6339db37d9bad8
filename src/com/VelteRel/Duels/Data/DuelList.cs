/*
 * Keeps the client's duels in two lists, open and accepted, plus one separate duel-request slot,
 * and counts the tracked duels that are in state waiting. Duel raises its state-change event with
 * the state it is leaving. DuelList subscribes to each duel it adds and uses that old state to
 * keep CountRequest in step, then forwards the duel to its own OnChangedDuelState listeners. Id is
 * the key: the add methods skip null duels and Ids already in the same list.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Duels.Data
{
	public class Duel : IData
	{
		public readonly string Id;
		public readonly string Nickname;        
        public readonly string BetId;
        public readonly string ScheduleAt;
        public readonly string ValidTill;
        
        private Action<Duel, DuelState> _onChangedState;
        private DuelState _state;
        private DuelAvailabilityStatus _availabilityStatus;

		public event Action<Duel, DuelState> OnChangedState
		{
            add { _onChangedState += value; }
            remove { _onChangedState -= value; }
		}

		public DuelState State
		{
			get { return _state; }
			internal set
			{
				// Assigning the current state again is ignored, so listeners see only real
				// transitions and receive the state being left, not the new one.
				if (_state != value)
				{
					var oldState = _state;
					_state = value;
					if (_onChangedState != null)
						_onChangedState(this, oldState);
				}
			}
		}

        public DuelAvailabilityStatus AvailabilityStatus {
            get { return _availabilityStatus; }
            internal set {
                if (_availabilityStatus != value) {
                    _availabilityStatus = value;
                }
            }
		}

		public Duel(string id, string nickname, string betId, string scheduleAt, string validTill)
		{
			Id = id;
			Nickname = nickname;
            BetId = betId;
            ScheduleAt = scheduleAt;
            ValidTill = validTill;
            // Each new duel starts Online, and State keeps its enum default until a reader sets
            // it.
            _availabilityStatus = DuelAvailabilityStatus.Online;
		}
	}

	public class DuelList : IData
	{
		private List<Duel> _duels;
        private List<Duel> _acceptedDuels;
        /// <summary>
        /// Starts as a placeholder duel whose fields are all null, so GetHasDuelRequest returns an
        /// object before any reader has set one.
        /// </summary>
        private Duel _hasDuelRequest;
		private Action<Duel> _onAddedDuel;
		private Action<Duel> _onChangedDuelState;

		public event Action<Duel> OnAddedDuel
		{
			add { _onAddedDuel += value; }
			remove { _onAddedDuel -= value; }
		}

		public event Action<Duel> OnChangedDuelState
		{
			add { _onChangedDuelState += value; }
			remove { _onChangedDuelState -= value; }
		}

		/// <summary>
		/// Number of waiting duels, updated by the add, remove and state-change paths below.
		/// </summary>
		public int CountRequest { get; private set; }

		internal int Count { get { return _duels.Count; } }

		internal Duel this[int index] { get { return _duels[index]; } }

		public DuelList()
		{
            _duels = new List<Duel>();
            _acceptedDuels = new List<Duel>();
            _hasDuelRequest = new Duel(null, null , null, null, null);
		}

		public void Add(Duel duel)
		{
			// The handler is subscribed here, so later state changes adjust the count, and a duel
			// that is already waiting when added counts at once.
			if (duel != null && !Has(duel.Id))
			{
				_duels.Add(duel);
				duel.OnChangedState += OnChangedStateHandler;
				if (duel.State == DuelState.waiting)
					++CountRequest;
				if (_onAddedDuel != null)
					_onAddedDuel(duel);
			}
		}

        public void AddAccepted(Duel duel)
		{
			if (duel != null && !HasAccepted(duel.Id))
			{
				_acceptedDuels.Add(duel);
				duel.OnChangedState += OnChangedStateHandler;
				if (duel.State == DuelState.waiting)
					++CountRequest;
				if (_onAddedDuel != null)
					_onAddedDuel(duel);
			}
		}

        public void AddHasDuelRequest(Duel duel)
		{
            _hasDuelRequest = duel; 
		}

		/// <summary>
		/// state is the old state passed by Duel.State. For example, waiting to approved fails the
		/// first test, and because the old state was waiting the count drops by one. Approved to
		/// waiting adds one, and a change between two non-waiting states leaves the count alone.
		/// </summary>
		private void OnChangedStateHandler(Duel duel, DuelState state)
		{
			if (duel.State == DuelState.waiting)
				++CountRequest;
			else if (state == DuelState.waiting)
				--CountRequest;
			if (_onChangedDuelState != null)
				_onChangedDuelState(duel);
		}

		/// <summary>
		/// Unsubscribes the handler so the removed duel's later changes no longer move
		/// CountRequest, and returns null when the Id is absent.
		/// </summary>
		public Duel Remove(string id)
		{
			if (Has(id))
			{
				var duel = GetDuel(id);
				_duels.Remove(duel);
				duel.OnChangedState -= OnChangedStateHandler;
				if (duel.State == DuelState.waiting)
					--CountRequest;
				return duel;
			}
			return null;
		}

        public Duel RemoveAccepted(string id)
		{
			if (HasAccepted(id))
			{
				var duel = GetAcceptedDuel(id);
				_acceptedDuels.Remove(duel);
				duel.OnChangedState -= OnChangedStateHandler;
				if (duel.State == DuelState.waiting)
					--CountRequest;
				return duel;
			}
			return null;
		}

        public bool Has(string id)
		{
			return _duels.Find(c => c.Id == id) != null;
		}

        public bool HasAccepted(string id)
		{
			return _acceptedDuels.Find(c => c.Id == id) != null;
		}

		public Duel[] GetDuels(DuelState state)
		{
			return _duels.FindAll(c => c.State == state).ToArray();
		}

        public Duel[] GetAcceptedDuels(DuelState state)
		{
			return _acceptedDuels.FindAll(c => c.State == state).ToArray();
		}

		public Duel GetDuel(string id)
		{
			return _duels.Find(c => c.Id == id);
		}

        public Duel GetAcceptedDuel(string id)
		{
			return _acceptedDuels.Find(c => c.Id == id);
		}

        public Duel GetHasDuelRequest()
		{
			return _hasDuelRequest;
		}

		/// <summary>
		/// Unsubscribes every open duel, then replaces the list and sets CountRequest to 0.
		/// </summary>
		public void RemoveAll()
		{
			foreach (var duel in _duels)
				duel.OnChangedState -= OnChangedStateHandler;
			CountRequest = 0;
			_duels = new List<Duel>();
		}

		public void RemoveAllAccepted()
		{
			_acceptedDuels = new List<Duel>();
		}

		public void ChangeAvailabilityStatus(string duelId, DuelAvailabilityStatus availabilityStatus)
		{
			var duel = GetDuel(duelId);
			if (duel != null)
                duel.AvailabilityStatus = availabilityStatus;
		}
	}
}
