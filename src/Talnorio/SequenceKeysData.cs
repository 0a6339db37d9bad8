/*
 * Describes one key sequence: an id and ordered SequenceKey entries, each carrying a key id, its
 * command and its fail command. It builds the comma-joined Sequence string that SequenceKeys
 * parses. It also answers the prefix queries behind SequenceKeysConfig.GetSequence.
 */
using System.Collections.Generic;

namespace Talnorio
{
	public class SequenceKeysData
	{
		public class SequenceKey
		{
			public readonly string KeyId;

			public readonly string Command;

			public readonly string CommandFaild;

			public readonly bool IsLast;

			public SequenceKey(string keyId, string command, string commandFaild, bool isLast)
			{
                this.KeyId = keyId;
                this.Command = command;
                this.CommandFaild = commandFaild;
                this.IsLast = isLast;
			}
		}

		public readonly string Id;

		public readonly string Sequence;

		public readonly int Length;

		private SequenceKeysData.SequenceKey[] _keys;

		public SequenceKeysData.SequenceKey this[int index]
		{
			get
			{
                return this._keys[index];
            }
		}

		public SequenceKeysData(string id, SequenceKeysData.SequenceKey[] keys)
		{
            this.Id = id;
            this._keys = keys;
            this.Sequence = string.Empty;
			for (int i = 0; i < this._keys.Length; i++)
			{
                // The comma is added after every key but the last, so keys A, B, C give "A,B,C".
                this.Sequence = this.Sequence + this._keys[i].KeyId + ((i >= this._keys.Length - 1) ? string.Empty : ",");
            }
            this.Length = this._keys.Length;
		}

		public bool HasKeys(int indexEnd, params string[] keys)
		{
			bool result;
			// indexEnd must be below the key count, and no more keys than are stored may be given.
			// keys still needs at least indexEnd + 1 entries.
			if (indexEnd >= this._keys.Length || keys.Length > this._keys.Length)
			{
				result = false;
			}
			else
			{
				// Only positions up to indexEnd are compared. With A,B,C stored, HasKeys(1, "A",
				// "B") is true. A negative indexEnd skips the loop and returns true.
				for (int i = 0; i <= indexEnd; i++)
				{
					if (this._keys[i].KeyId != keys[i])
					{
						return false;
					}
				}
				result = true;
			}
			return result;
		}

		public string[] Keys(int indexEnd)
		{
			string[] result;
			// An out-of-range indexEnd returns an empty array. A negative one also returns empty,
			// because the loop never runs.
			if (indexEnd >= this._keys.Length)
			{
				result = new string[0];
			}
			else
			{
				List<string> list = new List<string>();
				for (int i = 0; i <= indexEnd; i++)
				{
					list.Add(this._keys[i].KeyId);
				}
				result = list.ToArray();
			}
			return result;
		}

		public override string ToString()
		{
            return "Id: " + this.Id + ", Sequence: [" + this.Sequence + "]";
        }
	}
}
