/*
 * Three element kinds; Random is an alias equal to Question.
 */
namespace com.VelteRel.Games.TribalFight
{
	public enum ComboElementType
	{
		Simple,
		Reverse,
		Question,
		Random = Question,
	}
}
