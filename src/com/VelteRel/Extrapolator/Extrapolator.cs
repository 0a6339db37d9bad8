/*
 * Moves a float away from its initial value by repeated Update deltas. OnChanged is raised when
 * the whole-number part changes. OnCompleted is raised, and the value snaps to the final value,
 * once the value passes the final value.
 */
using System;

namespace com.VelteRel.Extrapolator
{
    public class Extrapolator
    {
        private Action _onCompleted;
        public event Action OnCompleted
        {
            add{_onCompleted += value;}
            remove{_onCompleted -= value;}
        }

        private Action _onChanged;
        public event Action OnChanged
        {
            add{_onChanged += value;}
            remove{_onChanged -= value;}
        }

        public Extrapolator(float initialValue = 0, float finallValue = 0)
        {
            _initialValue = initialValue;
            _finallValue = finallValue;
        }

        public void Start()
        {
            Reset();
            _isStarted = true;
        }

        public void Stop()
        {
            Reset();
            _isStarted = false;
        }

        /// <summary>
        /// Leaves _isStarted unchanged, so a running extrapolator keeps running from the initial
        /// value.
        /// </summary>
        public void Reset()
        {
            _value = _initialValue;
            _prefValue = (int)_initialValue;
        }

        public void InitialValue(float value)
        {
            _initialValue = value;
        }
        
        
		public void FinallValue(float value)
        {
            _finallValue = value;
        }

		public void Update(float dlValue)
        {
			if (_isStarted)
			{
				// The delta is added when the initial value is above the final one and subtracted
				// otherwise. For example, with initial 0 and final 5, calling Update(-2) three
				// times gives 2, then 4, then 6; 6 passes 5, so the run completes with the value
				// set to 5.
				_value += ((_initialValue > _finallValue) ? 1 : -1) * dlValue;
				// When the initial and final values are equal, neither test can ever hold, so the
				// run never completes.
				if ((_initialValue > _finallValue && _value < _finallValue) ||
				    (_initialValue < _finallValue && _value > _finallValue))
				{
					_isStarted = false;
					_value = _finallValue;
					if (_onCompleted != null) _onCompleted();
				}else if (_prefValue != (int) _value)
				{
					// _prefValue advances only when OnChanged has a listener.
					if (_onChanged != null)
					{
						_prefValue = (int) _value;
						_onChanged();
					}
				}
			}
        }

        private float _initialValue;
        private float _finallValue;
        
        private float _value;
        private int _prefValue;
        /// <summary>
        /// Truncates toward zero, e.g. 2.7 gives 2 and -0.5 gives 0.
        /// </summary>
        public int Value { get { return (int) _value; } internal set { _value = value; }}

		private bool _isStarted;
    }
}
