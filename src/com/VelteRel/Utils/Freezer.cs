/*
 * Runs named one-shot countdowns. A Freezer wraps one extrapolator timer and a completion action,
 * and FreezersManager keeps one Freezer per name for as long as the program runs. Timers advance
 * only when UpdateFreezeTime is called with elapsed time, and the manager's version of that call
 * updates every freezer.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Extrapolator;
using com.VelteRel.Debug;

namespace com.VelteRel.Utils
{
    public class Freezer
    {
        private Extrapolator.Extrapolator _timer;
        private Action _onCompleted;

        public Freezer()
        {
            _timer = new Extrapolator.Extrapolator (0);
        }

        public void Start(float time, Action onCompleted = null)
        {
            // A Start while active is ignored: FreezeExecution("x", 2) followed by
            // FreezeExecution("x", 5) keeps the first time and the first action.
            if(!IsActive)
            {
                IsActive = true;
                _onCompleted = onCompleted;
                _timer.InitialValue (time);
                _timer.OnCompleted += OnCompletedHandler;
                _timer.Start ();
            }
        }

        public void Stop ()
        {
            // Stopping early still runs the completion action, so it fires whether the timer ran
            // out or was stopped.
            if (IsActive) {
                IsActive = false;
                _timer.OnCompleted -= OnCompletedHandler;
                _timer.Stop ();
                if(_onCompleted != null)
                {
                    _onCompleted();
                }
            }
        }

		public bool IsActive { get; private set; }

		public void UpdateFreezeTime(float dlTime)
		{
			_timer.Update(-dlTime);
		}

        private void OnCompletedHandler ()
        {
            IsActive = false;
			// Unsubscribing here lets the next Start subscribe again without the handler firing
			// twice.
			_timer.OnCompleted -= OnCompletedHandler;
            if (_onCompleted != null) {
                _onCompleted();
            }
        }
    }

    public static class FreezersManager
    {
        private static Dictionary<string, Freezer> _freezers = new Dictionary<string, Freezer>();

        public static void FreezeExecution(string nameExecution, float timeFreez, Action onCompleted = null)
        {
            if (!_freezers.ContainsKey (nameExecution))
            {
                // Created on first use and never removed, so the same Freezer is reused for a
                // given name.
                _freezers.Add (nameExecution, new Freezer());
            }
            _freezers[nameExecution].Start(timeFreez, onCompleted);
        }

        public static void UnfreezeExecution(string nameExecution)
        {
            if(_freezers.ContainsKey(nameExecution))
            {
                _freezers[nameExecution].Stop();
            }
        }

        public static bool IsExecutionFrozen(string nameExecution)
        {
            return _freezers.ContainsKey (nameExecution) && _freezers [nameExecution].IsActive;
        }

		public static void UpdateFreezeTime(float dlTime)
		{
			// Iterates over a copy so completion actions that add new freezers do not break the
			// enumeration.
			foreach(var val in new List<KeyValuePair<string, Freezer>>(_freezers))
			{
				val.Value.UpdateFreezeTime(dlTime);
			}
		}
    }
}
