/*
 * Steps through one owner's key sequence.
 */
namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key
{

	public class TSEKey
	{
		private string[] _keys;
		private int _index;
		
		public readonly TutorialOwner Owner;
		
		public TSEKey( TutorialOwner owner, params string[] keys )
		{
			Owner = owner;
			_keys = keys;
			_index = -1;
		}

		public string Key
		{
			// Clamps the index: before the first Next it gives the first key, and past the end it
			// gives the last.
			get { return _keys[ _index == -1 ? 0 : _index >= _keys.Length ? _keys.Length - 1 : _index ]; }
		}

		/// <summary>
		/// Returns false once the index moves past the last key.
		/// </summary>
		public bool Next()
		{
			_index++;
			return _index < _keys.Length;
		}
	}
}
