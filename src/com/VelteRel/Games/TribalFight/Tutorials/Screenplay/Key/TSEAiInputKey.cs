/*
 * An AI input key element that cycles through its keys, carrying a TimeRepeat value.
 */
namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key
{
	public class TSEAiInputKey : ITutorialStepScreenplayElement
	{
		private string[] _keys;
		private int _index;
		
		public readonly float TimeRepeat;
		
		public TutorialScreenplayElementType Type
		{
			get { return TutorialScreenplayElementType.AiInputKey; }
		}

		public TSEAiInputKey( float timeRepeat, params string[] keys )
		{
			TimeRepeat = timeRepeat;
			_keys = keys;
			// The index starts at -1, so Next must run before Key is read.
			_index = -1;
		}
		public string Key
		{
			get { return _keys[ _index ]; }
		}
		public void Next()
		{
			// Wraps to 0 after the last key; with 3 keys, repeated calls give 0, 1, 2, 0.
			_index = _index + 1 >= _keys.Length ? 0 : _index + 1;
		}
		public bool IsEnd
		{
			// True while the last key is current.
			get
			{
				return _index == _keys.Length - 1;
			}
		}
	}
}
