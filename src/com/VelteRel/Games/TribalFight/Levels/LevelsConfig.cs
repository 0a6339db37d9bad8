using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Bonuses;
using System.Xml;
using System.Globalization;

namespace com.VelteRel.Games.TribalFight.Levels
{	
	/// <summary>
	/// Holds a level sequence per fighter, filled from XML by Read. Until Read has run, every
	/// lookup returns null.
	/// </summary>
	public class LevelsConfig
	{
		// Singletone
		private static LevelsConfig _instance;
		
		// Properties
		private Dictionary<CharacterType, LevelsSequence> _levels;
		
		/// <summary>
		/// Единственный экземпляр
		/// </summary>
		public static LevelsConfig I
		{
			get
			{
				// Same unlocked lazy creation as the other singletons, with the same single-thread
				// assumption.
				if (_instance == null)
				{
					_instance = new LevelsConfig();
				}
				
				return _instance;
			}
		}
		
		/// <summary>
		/// Конструктор
		/// </summary>
		private LevelsConfig ()
		{									
			_levels = new Dictionary<CharacterType, LevelsSequence>();						
		}
		
		/// <summary>
		/// Gives the same result as the indexer below: null when no levels were read for that
		/// fighter.
		/// </summary>
		public LevelsSequence GetLevelsFor(CharacterType character)
		{
			if (_levels.ContainsKey(character))
			{
				return _levels[character];
			}
			
			return null;
		}
		
		public LevelsSequence this[CharacterType characterType]
		{
			get
			{
				if (_levels.ContainsKey(characterType))
				{
					return _levels[characterType];
				}
				
				return null;
			}
		}
		
		/// <summary>
		/// Чтение конфигов. 
		///
		/// Если словарь _levels еще не содержит данного Character - создает его (см. ReadLevels).
		/// Для каждого Character-а, он контролируется отдельно.
		/// </summary>
		public void Read(string strXml)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external entities and DTDs in the config are not fetched while
			// loading.
			xmlDoc.XmlResolver = null;
			
			xmlDoc.LoadXml(strXml);
			
			// GetElementsByTagName searches the whole document, so nested "levels" elements are
			// read as well. Several blocks for one fighter merge into a single sequence.
			XmlNodeList levelsEls = xmlDoc.GetElementsByTagName("levels");
		    int levelsErlsCount = levelsEls.Count;
			for (int i = 0; i < levelsErlsCount; i++)
			{
				ReadLevels(levelsEls[i]);
			}		
		}				
		
		/// <summary>
		/// Читает coллекцию уровней для определнного данного Character-а.
		/// </summary>
		/// <param name='levelsNode'>
		/// Дерево с <c>levels</c> записи для одного Character-а.
		/// </param>
		private void ReadLevels(XmlNode levelsNode)
		{
			XmlNodeList levelsElsOfCharacter = levelsNode.ChildNodes;
			
			// Enum.Parse throws if the attribute is missing or not a CharacterType name, and a
			// null attribute gives a NullReferenceException. Either error stops the rest of Read.
			CharacterType characterType = (CharacterType)Enum.Parse(typeof(CharacterType), levelsNode.Attributes["character"].Value);
			
			if (!_levels.ContainsKey(characterType))
			{
				_levels.Add(characterType, new LevelsSequence());	
			}
			
			int count = levelsElsOfCharacter.Count;
			for (int i = 0; i < count; i++)
			{
				// Every child node is passed to ReadLevel, including comments or whitespace nodes.
				// Those have no attributes and would throw.
				ReadLevel(levelsElsOfCharacter[i], _levels[characterType]);
			}
		}
		
		/// <summary>
		/// Читает уровень из дерева.
		/// </summary>
		/// <param name='levelNode'>
		/// Соответствующий 'level' элемент.
		/// </param>
		/// <param name='sequence'>
		/// Коллекция, в которую будет добавлен прочитанный уровень.
		/// </param>
		private void ReadLevel(XmlNode levelNode, LevelsSequence sequence)
		{
			// The XML numbers levels from 1 and LevelType from 0, so number="3" becomes
			// (LevelType)2. float.Parse uses the invariant culture, so "1.5" reads the same in
			// every locale.
			Level level = new Level(
			    (LevelType) (int.Parse(levelNode.Attributes["number"].Value) - 1), // минус потому что ару в конфу писали плюс
                float.Parse(levelNode.Attributes["experienceMax"].Value, CultureInfo.InvariantCulture));
			
			// The first definition of a level number wins. Later duplicates, including their
			// bonuses, are skipped entirely.
			if (!sequence.Has(level))
			{						
				sequence.Add(level);			
										
				XmlNodeList childNodes = levelNode.ChildNodes;				
				int size = childNodes.Count;
				for (int i = 0; i < size; i++)
				{
					// Only children named exactly "Bonuses" are read, and the match is
					// case-sensitive.
					if (childNodes[i].Name == "Bonuses")
					{
						// Грабим бонусы
						ReadBonuses(childNodes[i], level.Bonuses);
					}
				}
			}
		}
		
		/// <summary>
		/// Считывает бонусы
		/// </summary>
		/// <param name='bonusesNode'>
		/// Дерево содержащие сами инфу 
		/// </param>
		/// <param name='bonuses'>
		/// Коллекия для записи бонусов
		/// </param>
		private void ReadBonuses(XmlNode bonusesNode, Bonuses.Bonuses bonuses)
		{
			XmlNodeList bonusesEls = bonusesNode.ChildNodes;			
			int count = bonusesEls.Count;
			
			for (int i = 0; i < count; i++)
			{				
				// Each child must carry both type and value attributes. A bad entry throws partway
				// through, leaving the earlier bonuses already added.
				bonuses.Add((BonusType)Enum.Parse(typeof(BonusType), bonusesEls[i].Attributes["type"].Value), float.Parse(bonusesEls[i].Attributes["value"].Value, CultureInfo.InvariantCulture));
			}
		}
	}
}
