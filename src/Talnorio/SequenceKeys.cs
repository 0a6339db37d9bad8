/*
 * Tracks progress through one comma-separated key sequence. Check advances an index on each
 * matching Down key, sets State to InOrder midway and to Completed at the end, and resets on a
 * wrong key. A timer, restarted on every correct key, resets progress when it completes. Resets
 * from a wrong key or from the timer call the owner's callback, and the reset on completion does
 * not.
 */
using com.VelteRel.Extrapolator;
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

namespace Talnorio
{
	public class SequenceKeys
	{
		public readonly string Id;

		public readonly string[] Keys;

		private string _sequence;

		private int _seqIndex;

		private Extrapolator _timer;

		private Action<SequenceKeys> _onResetCallback;

        private float _delay = 2f;

		private List<string> _buffer = new List<string>();

		public SequenceKeys.SequenceKeysState State { get; private set; }

		public int Index
		{
			get
			{
				return this._seqIndex;
			}
		}

		public SequenceKeys(string id, string sequence, Action<SequenceKeys> resetCallback = null)
		{
			this.Id = id;
			this._sequence = sequence;
			this._onResetCallback = resetCallback;
			this._timer = new Extrapolator(_delay, 0f);
            this._timer.OnCompleted += this.OnCompletedTimerHandler;
			// Spaces are removed before splitting and empty entries are dropped, so "A, B,,C"
			// gives ["A","B","C"].
			this.Keys = this._sequence.Replace(" ", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
		}

		private void OnCompletedTimerHandler()
		{
			this.Reset();
			if (this._onResetCallback != null)
			{
				this._onResetCallback(this);
			}
		}

		public void Reset()
		{
			this._seqIndex = 0;
			this._buffer.Clear();
			this._timer.Stop();
			this.ResetStatus();
		}

		public void ResetStatus()
		{
			this.State = SequenceKeys.SequenceKeysState.None;
		}

		public void Update(float dlTime)
		{
			// The timer receives negated delta time.
			this._timer.Update(-dlTime);
		}

		public void Check(IKey key)
		{
			if (key != null && key.State != KeyState.Up)
			{
				string left = Keys[_seqIndex];
				if (left == key.Data.Id)
				{
					// A matching key that is not freshly Down leaves the index where it is.
					if (key.State == KeyState.Down)
					{
						this.IncrementSequence();
						if (this._seqIndex != this.Keys.Length)
						{
							this.State = SequenceKeys.SequenceKeysState.InOrder;
						}
					}
				}
				else if (this._seqIndex != 0)
				{
					this.Reset();
					if (this._onResetCallback != null)
					{
						this._onResetCallback(this);
					}
				}
				if (this._seqIndex == this.Keys.Length)
				{
					// Reset runs before Completed is set, because Reset clears State to None. For
					// Keys ["A","B"]: A Down gives index 1 and InOrder, then B Down gives index 2,
					// a reset to 0, and Completed.
					this.Reset();
					this.State = SequenceKeys.SequenceKeysState.Completed;
				}
			}
		}

		private void IncrementSequence()
		{
			this._buffer.Clear();
			this._timer.Start();
			this._seqIndex++;
		}

		public enum SequenceKeysState
		{

			None,

			InOrder,

			Completed
		}
	}
}
