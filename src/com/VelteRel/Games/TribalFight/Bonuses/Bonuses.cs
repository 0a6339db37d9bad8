/*
 * A list of bonuses that keeps at most one entry per BonusType when it is built through Add. If
 * the type is already present, Add returns the existing entry unchanged, so a second value for the
 * same type is discarded. Lookups give 0 or null for a type that is absent. The class enumerates
 * through the list's own enumerator, and it is also its own enumerator with a single shared index.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Bonuses
{
	/// <summary>
	/// Коллекция бонусов.
	/// </summary>
	public class Bonuses : IEnumerable, IEnumerator
	{
		private List<Bonus> _bonuses;

		public Bonuses()
		{
			_bonuses = new List<Bonus>();
		}

		public Bonuses(params Bonus[] bonuses)
		{
			_bonuses = new List<Bonus>();
			_bonuses.AddRange(bonuses);
		}

		/// <summary>
		/// Добавляет бонус.
		/// </summary>
		public Bonus Add(BonusType bonusType, float value)
		{
			// Example: Add(X, 1.5) followed by Add(X, 2) leaves the value at 1.5, and the second
			// call returns that first bonus.
			Bonus bonus = _bonuses.Find(c => c.Type == bonusType);
			if (bonus == null)
			{
				bonus = new Bonus(bonusType, value);
				_bonuses.Add(bonus);
			}

			return bonus;
		}

		public float this[BonusType bonusType]
		{
			get { return Get(bonusType); }
		}
		/// <summary>
		/// Получения значения бонуса по типу.
		/// </summary>
		public float Get(BonusType bonusType)
		{
			Bonus bonus = _bonuses.Find(c => c.Type == bonusType);

			if (bonus == null)
			{
				return 0;
			}

			return bonus.Value;
		}
		/// <summary>
		/// Получения бонуса по типу.
		/// </summary>
		public Bonus GetBonuse(BonusType bonusType)
		{
			Bonus bonus = _bonuses.Find(c => c.Type == bonusType);

			if (bonus == null)
			{
				return null;
			}

			return bonus;
		}

		public override string ToString()
		{
			string str = "Bonuses:{";
			for (int i = 0; i < _bonuses.Count; i++)
			{
				str += _bonuses[i] + ", ";
			}

			str += "}";

			return str;
		}

		public IEnumerator GetEnumerator()
		{
			return _bonuses.GetEnumerator();
		}

		/// <summary>
		/// Shared by every caller of MoveNext. It starts at -1, and MoveNext resets it after the
		/// last item so a new pass can begin. For example, with two items MoveNext returns true,
		/// true, then false.
		/// </summary>
		private int _index = -1;
		public bool MoveNext()
		{
			if(_index == _bonuses.Count - 1)
			{
				Reset();
				return false;
			}
	        
			_index++;
			return true;
		}

		public void Reset()
		{
			_index = -1;
		}

		public object Current
		{
			// Valid only after MoveNext has returned true; at -1 the list indexer throws.
			get { return _bonuses[_index]; }
		}
	}

}
