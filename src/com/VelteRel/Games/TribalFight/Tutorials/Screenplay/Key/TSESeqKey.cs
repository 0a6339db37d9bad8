/*
 * A SeqKey screenplay element pairing a sequence key with a key, both fixed at construction.
 */
namespace com.VelteRel.Games.TribalFight.Tutorials.Screenplay.Key
{
	public class TSESeqKey : ITutorialStepScreenplayElement
	{
		public readonly string SeqKey;
		public readonly string Key;
		
		public TutorialScreenplayElementType Type
		{
			get { return TutorialScreenplayElementType.SeqKey; }
		}

		public TSESeqKey( string seqKey, string key )
		{
			SeqKey = seqKey;
			Key = key;
		}
	}

}
