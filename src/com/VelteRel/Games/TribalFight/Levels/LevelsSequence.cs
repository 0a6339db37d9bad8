using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Levels
{
	/// <summary>
	/// Коллекция уровней определённого рача
	/// </summary>
	public class LevelsSequence
	{
		/// <summary>
		/// Kept in insertion order, with no sorting. The experience lookups assume the config lists
		/// levels in ascending ExperienceMax.
		/// </summary>
		private List<Level> _levels;
		
		/// <summary>
		/// Колличество уровней
		/// </summary>
		public int LevelCap
		{
			get { return _levels.Count; }
		}
		
		/// <summary>
		/// Максимально возможное количество опыта, при котором будет присвоен максимальный уровень
		/// </summary>
		public float ExperienceCap
		{
			get 
			{
				if (LevelCap == 0)
				{
					return 0;
				}
				
				// Takes the last inserted level, which is only the maximum if levels were added in
				// ascending order.
				return _levels[_levels.Count - 1].ExperienceMax;
			}
		}
		
		/// <summary>
		/// Пустой конструктор
		/// </summary>
		public LevelsSequence ()
		{
			_levels = new List<Level>();
		}
		
		public LevelsSequence (params Level[] levels)
		{
			_levels = new List<Level>();
			_levels.AddRange(levels);
		}
		
		/// <summary>
		/// Получить последний уровень в коллекции
		/// </summary>
		public Level GetMaxLevel()
		{
			// Throws ArgumentOutOfRangeException on an empty sequence.
			return _levels[_levels.Count - 1];
		}
		
		/// <summary>
		/// Проверка наличия уровня с таким же номером
		/// </summary>
		public bool Has(Level level)
		{
			// Levels are matched by Number alone, so a level with a different ExperienceMax still
			// counts as present.
			return _levels.Find(delegate (Level c) { return c.Number == level.Number; }) != null;
		}
		
		public void Add(Level level)
		{
			if (!Has(level))
			{
				_levels.Add(level);
			}
		}

        /// <summary>
        /// Поиск уровня по значению его опыта
        /// </summary>
        public Level GetLevelByExperience(float experience)
        {
            // Ищем первый уровень опыта которого больше чье-то переданного
            for (int i = 0; i < _levels.Count; i++)
            {
                // Bounds are inclusive. With maxima 100 and 250, an experience of 100 gives the
                // first level and 101 gives the second. An empty list throws below.
                if (experience <= _levels[i].ExperienceMax)
                {
                    return _levels[i];
                }
            }
            
            // Если не нашли - возвращаем самый последний
            return _levels[_levels.Count - 1];
		}
        /// <summary>
        /// Variant that also returns the level before the match, or null if there is none. Unlike
        /// the overload above, it returns null rather than throwing when the list is empty.
        /// </summary>
        public Level GetLevelByExperience(float experience, out Level previous)
        {
            // Ищем первый уровень опыта которого больше чье-то переданного
            int count = _levels.Count;
            for (int i = 0; i < count; i++)
            {
                if (experience <= _levels[i].ExperienceMax)
                {
                    previous = (i == 0) ? null : _levels[i - 1];
                    return _levels[i];
                }
            }
            
            // Если не нашли - возвращаем самый последний
            previous =  (count <= 1) ? null : _levels[count - 2];
            // Experience above the cap clamps to the last level, with previous set to the one
            // before it.
            return (count == 0) ? null : _levels[count - 1];
        }


		/// <summary>
		/// Поиск уровня по переданному номеру [1;n]
		/// Если номер за пределом кепа - выставляется в рамки кепа
		/// </summary>
		public Level GetLevelByNumber(int number)
		{
			// Clamps a 1-based number into range. With 8 levels, 0 gives index 0 and 20 gives
			// index 7. An empty list still throws, because the clamp yields -1.
			number = Math.Max(0, Math.Min(number - 1, _levels.Count - 1));
			return _levels[number];
		}					
		
		//------------------------------------------------------
		// Getters / Setters
		//------------------------------------------------------
		
		public Level this[int index]
		{
			get
			{
				// This indexer is 1-based through GetLevelByNumber, unlike the LevelType indexer
				// below, which matches 0-based Number and can return null.
				return GetLevelByNumber(index);
			}
		}
		
		public Level this[LevelType levelType]
		{
			get 
			{ 
				return _levels.Find(delegate (Level c) { return c.Number == levelType; });
			}
		}
	}
}
