/*
 * Five element kinds; InputKey aliases Key, and AiIinput aliases AiInputKey.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum TutorialScreenplayElementType
	{
		Gui,
		Commands,
		Key,
		SeqKey,
		AiInputKey,
		InputKey = Key,
		AiIinput = AiInputKey,
	}
}
