using System;
namespace com.VelteRel.Games.TribalFight.Bonuses
{
	/// <summary>
	/// An immutable pair of bonus type and value.
	/// </summary>
	public class Bonus
	{
		/// <summary>
		/// Тип бонуса.
		/// </summary>
		public readonly BonusType Type;

		/// <summary>
		/// Значение бонуска.
		/// </summary>
		public readonly float Value;

		public Bonus(BonusType type, float value)
		{
			Type = type;
			Value = value;
		}

		public override string ToString()
		{
			return Type + ": " + Value;
		}
	}
}
