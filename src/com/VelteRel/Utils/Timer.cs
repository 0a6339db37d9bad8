/*
 * Named countdown timers driven by a frame delta that the caller supplies. TimerManager keeps one
 * Timer per name in a static dictionary, creating it on the first Run and reusing it afterwards.
 * UpdateTime must be called regularly to advance them. Each Timer wraps an Extrapolator and relays
 * its completion and change events.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Debug;
using com.VelteRel.Extrapolator;

namespace com.VelteRel.Utils
{
	public static class TimerManager
	{
		private static Dictionary<string, Timer> _timers = new Dictionary<string, Timer> ();

		public static void Run(string name, float time, Action onCompleted = null, Action<float> onUpdate = null)
		{
			if (!_timers.ContainsKey (name)) {
				_timers.Add (name, new Timer ());
			} 
			_timers [name].Start (time, onCompleted, onUpdate);
		}

		public static void Stop(string nameExecution)
		{
			if (_timers.ContainsKey (nameExecution)) {
				_timers [nameExecution].Stop ();
			}
		}

		public static bool IsRun(string name)
		{
			return _timers.ContainsKey (name) && _timers [name].IsActive;
		}
		
		public static void UpdateTime(float dlTime)
		{
			try {
				// An exception from any timer or callback ends this pass and is only logged, so
				// timers later in the dictionary skip this frame.
				foreach (var timer in _timers) {
					timer.Value.Update(dlTime);
				} 
			} catch (Exception) {
				DebugManager.Log("TimerManager error");
			}
		}
	}

	public class Timer
	{
		private Extrapolator.Extrapolator _timer;
		private Action _onCompleted;
		private Action<float> _onUpdate;

		public Timer()
		{
			_timer = new Extrapolator.Extrapolator(0, 0);
		}

		public void Start(float time, Action onCompleted = null, Action<float> onUpdate = null)
		{
			// A start on a running timer is ignored, so Run keeps the earlier time and callbacks
			// until that timer ends or stops.
			if(!this.IsActive)
			{
				time = time < 0 ? 0 : time;

				// For example, a time of -2 is clamped to 0, onCompleted runs at once and the
				// timer never becomes active.
				if (time == 0) 
				{
					if(onCompleted != null)
						onCompleted ();
					
					return;
				}

				this.IsActive = true;
				_onCompleted = onCompleted;
				_onUpdate = onUpdate;

                _timer.InitialValue(time);
                _timer.OnCompleted += OnCompletedHandler;
				_timer.OnChanged +=OnChangedHandler;
				_timer.Start();
			}
		}

		public void Stop()
		{
			if(this.IsActive)
			{
				this.IsActive = false;
				_timer.OnCompleted -= OnCompletedHandler;
				_timer.OnChanged -= OnChangedHandler;
				_timer.Stop();

			}
		}

		public bool IsActive { get; private set; }

		public void Update(float dlTime)
		{
            // Passes the elapsed time as a negative step, so the value runs down from the start
            // time.
            _timer.Update(-dlTime);
		}

		private void OnCompletedHandler()
		{
			this.IsActive = false;
			_timer.OnCompleted -= OnCompletedHandler;
			_timer.OnChanged -= OnChangedHandler;

			if(_onCompleted != null)
				_onCompleted();
		}

		private void OnChangedHandler()
        {   
			if(_onUpdate != null)
                _onUpdate(_timer.Value);
		}
	}
}
