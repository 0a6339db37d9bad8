/*
 * Implements IKeyController over a fixed list of VirtualKey objects and answers each query from
 * their stored status. IsKey and ResetStatusKeys are the only members that change a key's status.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

namespace Talnorio
{
	public class VirtualKeyController : IKeyController
	{
		private List<VirtualKey> _keys;

		/// <summary>
		/// Uses the same test as IsAnyKeyDown: true if any key is currently Down.
		/// </summary>
		public bool IsAnyKey
		{
			get
			{
				return this._keys.Find((VirtualKey c) => c.Status == KeyState.Down) != null;
			}
		}

		public bool IsAnyKeyDown
		{
			get
			{
				return this._keys.Find((VirtualKey c) => c.Status == KeyState.Down) != null;
			}
		}

		public VirtualKeyController(params VirtualKey[] keys)
		{
            this._keys = new List<VirtualKey>();
            this._keys.AddRange(keys);
        }

		public bool IsKey(string keyName)
		{
			// Returns the first key with this id that is Down. Its press is then consumed.
			VirtualKey virtualKey = this._keys.Find((VirtualKey c) => c.KeyData.Id == keyName && c.Status == KeyState.Down);
			bool result;
			if (virtualKey != null)
			{
				// Resetting to None means a second IsKey for the same key returns false until Down
				// is called again.
				virtualKey.ResetStatus();
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool IsKeyDown(string keyName)
		{
			// Unlike IsKey, this leaves the status unchanged, so it can be asked repeatedly.
			VirtualKey virtualKey = this._keys.Find((VirtualKey c) => c.KeyData.Id == keyName && c.Status == KeyState.Down);
			return virtualKey != null;
		}

		public bool IsKeyUp(string keyName)
		{
            // True only after Up and before any reset. A key never pressed is None, not Up.
            VirtualKey virtualKey = this._keys.Find((VirtualKey c) => c.KeyData.Id == keyName && c.Status == KeyState.Up);
            return virtualKey != null;
		}

		public void ResetStatusKeys()
		{
			foreach (VirtualKey current in this._keys)
			{
				current.ResetStatus();
			}
		}
	}
}
