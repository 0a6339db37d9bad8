/*
 * Matches key events against many SequenceKeys at once. With _buffer empty, Check tests every
 * sequence; once some are InOrder, only those candidates are tested. It raises OnKeyCompleted for
 * a Down key while candidates remain, and OnSequenceCompleted when one finishes, after resetting
 * every sequence. It raises OnSequenceFaild when a wrong key or a timeout removes the last
 * candidate. Check returns whether a sequence took the key.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

namespace Talnorio
{
	public class SequenceKeysManager
	{
		public class SequenceKeysEventArg : EventArgs
		{
			public readonly string Id;

			public readonly int Index;

			public readonly string Key;

			public SequenceKeysEventArg(string id, int index, string key)
			{
                this.Id = id;
                this.Index = index;
                this.Key = key;
			}

			public override string ToString()
			{
                return string.Concat(new object[]
				{
					"SequenceKeysEventArg Id: ",
                    this.Id,
					" Index: ",
                    this.Index,
					" Key: ",
                    this.Key
				});
			}
		}

		public delegate void SequenceKeysEventHandler(SequenceKeysManager.SequenceKeysEventArg arg);

		private SequenceKeysManager.SequenceKeysEventHandler _onKeyCompleted;

		private SequenceKeysManager.SequenceKeysEventHandler _onSequenceCompleted;

		private SequenceKeysManager.SequenceKeysEventHandler _onSequenceFail;

		private List<SequenceKeys> _sequenceis;

		/// <summary>
		/// Holds the candidate sequences whose keys so far match the keys pressed. It is empty when
		/// no sequence is in progress.
		/// </summary>
		private List<SequenceKeys> _buffer;

		private SequenceKeys _lastFoundSequenceKeys;

		public event SequenceKeysManager.SequenceKeysEventHandler OnKeyCompleted
		{
			add
			{
				this._onKeyCompleted = (SequenceKeysManager.SequenceKeysEventHandler)Delegate.Combine(this._onKeyCompleted, value);
			}
			remove
			{
				this._onKeyCompleted = (SequenceKeysManager.SequenceKeysEventHandler)Delegate.Remove(this._onKeyCompleted, value);
			}
		}

		public event SequenceKeysManager.SequenceKeysEventHandler OnSequenceCompleted
		{
			add
			{
				this._onSequenceCompleted = (SequenceKeysManager.SequenceKeysEventHandler)Delegate.Combine(this._onSequenceCompleted, value);
			}
			remove
			{
				this._onSequenceCompleted = (SequenceKeysManager.SequenceKeysEventHandler)Delegate.Remove(this._onSequenceCompleted, value);
			}
		}

		public event SequenceKeysManager.SequenceKeysEventHandler OnSequenceFaild
		{
			add
			{
				this._onSequenceFail = (SequenceKeysManager.SequenceKeysEventHandler)Delegate.Combine(this._onSequenceFail, value);
			}
			remove
			{
				this._onSequenceFail = (SequenceKeysManager.SequenceKeysEventHandler)Delegate.Remove(this._onSequenceFail, value);
			}
		}

		public SequenceKeysManager()
		{
			this._sequenceis = new List<SequenceKeys>();
			this._buffer = new List<SequenceKeys>();
		}

		public void AddSequence(string id, string sequence)
		{
            // Each sequence reports its wrong-key and timeout resets to OnResetCallback.
            this._sequenceis.Add(new SequenceKeys(id, sequence, new Action<SequenceKeys>(this.OnResetCallback)));
		}

		public void AddSequence(params SequenceKeysData[] data)
		{
			if (data != null)
			{
				for (int i = 0; i < data.Length; i++)
				{
                    this._sequenceis.Add(new SequenceKeys(data[i].Id, data[i].Sequence, new Action<SequenceKeys>(this.OnResetCallback)));
				}
			}
		}

		public void Update(float dlTime)
		{
			foreach (SequenceKeys current in this._sequenceis)
			{
				current.Update(dlTime);
			}
		}

		public void Reset()
		{
			foreach (SequenceKeys current in this._sequenceis)
			{
				current.Reset();
				current.ResetStatus();
			}
            this._buffer.Clear();
		}

		public bool Check(IKey key)
		{
			bool result = false;
			List<SequenceKeys> list = new List<SequenceKeys>();
			// A copy is iterated because OnResetCallback can remove entries from _buffer mid-loop.
			// For example, with "A,B,C" and "A,D": A Down puts both in _buffer. D Down resets the
			// first, removing it, and completes the second.
			list.AddRange((this._buffer.Count == 0) ? this._sequenceis : this._buffer);
			for (int i = 0; i < list.Count; i++)
			{
				list[i].Check(key);
				if (list[i].State == SequenceKeys.SequenceKeysState.Completed)
				{
                    this._lastFoundSequenceKeys = list[i];
					// SequenceKeys.Reset makes no callback, so these resets raise no fail event.
					foreach (SequenceKeys current in this._sequenceis)
					{
						current.Reset();
					}
                    this._buffer.Clear();

					if (this._onSequenceCompleted != null)
					{
                        // Carries the last key's position and id, so "A,D" gives index 1 and key
                        // "D".
                        this._onSequenceCompleted(new SequenceKeysManager.SequenceKeysEventArg(this._lastFoundSequenceKeys.Id, this._lastFoundSequenceKeys.Keys.Length - 1, this._lastFoundSequenceKeys.Keys[this._lastFoundSequenceKeys.Keys.Length - 1]));
                    }
					list[i].Reset();
					result = true;
					break;
				}
				if (list[i].State == SequenceKeys.SequenceKeysState.InOrder)
				{
					// num is the position of the key just matched.
					int num = list[i].Index - 1;
					string text = list[i].Keys[num];
					List<SequenceKeys> list2 = new List<SequenceKeys>();
					// Candidates whose key at that position differs are dropped and reset.
					foreach (SequenceKeys current2 in this._buffer)
					{
						if (current2.Keys[num] == text)
						{
							list2.Add(current2);
						}
						else
						{
							current2.Reset();
						}
					}
                    this._buffer = list2;
					if (list[i].Keys[num] == text)
					{
						if (!this._buffer.Contains(list[i]))
						{
                            this._buffer.Add(list[i]);
						}
					}
					else
					{
						list[i].Reset();
					}
					// True while any candidate remains.
					result = (this._buffer.Count != 0);
				}
			}
            PostProcessingBuffer(key);
			return result;
		}

		private void PostProcessingBuffer(IKey key)
		{
			// Reports only fresh Down keys, and only for the first candidate. Index - 1 is the
			// position of the key just matched.
			if (this._buffer.Count == 0 || key.State != KeyState.Down)
			{
				return;
			}
			if (this._onKeyCompleted != null)
			{
                this._onKeyCompleted(new SequenceKeysManager.SequenceKeysEventArg(this._buffer[0].Id, this._buffer[0].Index - 1, this._buffer[0].Keys[this._buffer[0].Index - 1]));
            }
		}

		private void OnResetCallback(SequenceKeys sk)
		{
			if (this._buffer.Contains(sk))
			{
                this._buffer.Remove(sk);
				if (this._buffer.Count == 0 && this._onSequenceFail != null)
				{
                    this._lastFoundSequenceKeys = sk;
                    // sk has already been reset, so Index - 1 is -1 here, and the key given is the
                    // sequence's last one.
                    this._onSequenceFail(new SequenceKeysManager.SequenceKeysEventArg(sk.Id, sk.Index - 1, sk.Keys[sk.Keys.Length - 1]));
				}
			}
		}
	}
}
