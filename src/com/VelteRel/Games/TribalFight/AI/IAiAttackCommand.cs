/*
 * Contract for an AI command that chooses attacks from a combo set, with a settable counter and a
 * Reset.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Commands;

namespace com.VelteRel.Games.TribalFight.AI
{
	public interface IAiAttackCommand : IAiCommand
	{
		int Count { get; set; }

		ComboStatus CalcIndexOfCombo();

		void Reset();

		void SetCombos(Combo[] combos);
	}
}
