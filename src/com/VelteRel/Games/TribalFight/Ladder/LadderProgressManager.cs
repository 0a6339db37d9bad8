/*
 * Lazily creates a single shared instance that, on first access, builds a LadderProgress for each
 * of eleven listed characters and tracks which one is current. Every progress takes its book from
 * BooksConfig.I and loads its saved position while it is being constructed.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data;

namespace com.VelteRel.Games.TribalFight.Ladder
{
	public class LadderProgressManager
	{
		static LadderProgressManager _instance;

		List<LadderProgress> _progresses;
		CharacterType _currentlyCharacter;

		public static LadderProgressManager I
		{
			get
			{
				if (_instance == null)
				{
					_instance = new LadderProgressManager();
				}
				return _instance;
			}
		}

		private LadderProgressManager()
		{
			_progresses = new List<LadderProgress>();

			_progresses.Add(new LadderProgress(CharacterType.TigerBlue, BooksConfig.I.GetConfig(CharacterType.TigerBlue)));
			_progresses.Add(new LadderProgress(CharacterType.Pantera, BooksConfig.I.GetConfig(CharacterType.Pantera)));
			_progresses.Add(new LadderProgress(CharacterType.Panda, BooksConfig.I.GetConfig(CharacterType.Panda)));
			_progresses.Add(new LadderProgress(CharacterType.Bull, BooksConfig.I.GetConfig(CharacterType.Bull)));
			_progresses.Add(new LadderProgress(CharacterType.Monkey, BooksConfig.I.GetConfig(CharacterType.Monkey)));
			_progresses.Add(new LadderProgress(CharacterType.Kangaroo, BooksConfig.I.GetConfig(CharacterType.Kangaroo)));
			_progresses.Add(new LadderProgress(CharacterType.Wolf, BooksConfig.I.GetConfig(CharacterType.Wolf)));
			_progresses.Add(new LadderProgress(CharacterType.Dragon, BooksConfig.I.GetConfig(CharacterType.Dragon)));
			_progresses.Add(new LadderProgress(CharacterType.Bat, BooksConfig.I.GetConfig(CharacterType.Bat)));
			_progresses.Add(new LadderProgress(CharacterType.DragonRed, BooksConfig.I.GetConfig(CharacterType.DragonRed)));
			_progresses.Add(new LadderProgress(CharacterType.Bear, BooksConfig.I.GetConfig(CharacterType.Bear)));
		}

		/// <summary>
		/// Returns the first progress for that character, or null for a character not in the list.
		/// </summary>
		public LadderProgress GetProgress(CharacterType character)
		{
			return _progresses.Find(c => {return c.Character == character;});
		}

		/// <summary>
		/// ProgressOfCurrentlyCharacter stays null until this is called, and is null for an
		/// unlisted character.
		/// </summary>
		public void SetCurrentlyCharacter(CharacterType character)
		{
			_currentlyCharacter = character;
			ProgressOfCurrentlyCharacter = GetProgress(_currentlyCharacter);
		}

		public LadderProgress ProgressOfCurrentlyCharacter { get; private set; }
	}
}
