using com.VelteRel.Games.TribalFight.AI;

namespace com.VelteRel.Games.TribalFight.Ladder
{
	/// <summary>
	/// One fight in a ladder; Award is null for a step whose data gives none.
	/// </summary>
	public class LadderStep
	{
		public readonly int Number;
		public readonly Opponent Opponent;
		public readonly AwardSettings Award;
		public readonly bool NeededVictory;

		/// <summary>
		/// Victory is required unless stated otherwise.
		/// </summary>
		public LadderStep(int number, Opponent opponent, AwardSettings award, bool neededVictory = true)
		{
			Number = number;
			Opponent = opponent;
			Award = award;
			NeededVictory = neededVictory;
		}
	}
}
