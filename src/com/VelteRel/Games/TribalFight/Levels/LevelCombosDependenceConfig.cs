/*
 * Builds a fixed table in code that maps each of seven character types to eight per-level entries.
 * Each entry pairs a LevelType with the combos that CombosCollection returns for that character
 * and an int array. The single instance is created on the first read of I. Building it calls
 * CombosCollection.I.GetCombos once per entry, so CombosCollection must be able to answer by then.
 * Callers use Has to test for a character and GetDependenceForLevel to fetch one level's entry,
 * which is null when either the character or the level is absent.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;

namespace com.VelteRel.Games.TribalFight.Levels
{
	/// <summary>
	/// Only the constructor writes to _dependences, so a character's data is exactly what the
	/// constructor added and lookups never change it.
	/// </summary>
	public class LevelCombosDependenceConfig
	{
		// Singletone
		private static LevelCombosDependenceConfig _instance;
		
		// Properties
		private Dictionary<CharacterType, LevelCombosDependence[]> _dependences;
	
		/// <summary>
		/// Единственный экземпляр
		/// </summary>
		public static LevelCombosDependenceConfig I
		{
			get
			{
				if (_instance == null)
				{
					_instance = new LevelCombosDependenceConfig();
				}
				
				return _instance;
			}
		}
		
		/// <summary>
		/// Private, so the table is only built through I. Every character lists LvL1 to LvL8 in
		/// order, and each row's int array for GetCombos contains the row before it and ends at {2,
		/// 3, 4, 5, 6, 7}. Tiger, Pantera, Panda and Bull widen from {2, 3} at LvL1 and reach the
		/// full array at LvL8. Kangaroo starts from {2, 3, 4} and reaches it at LvL4, Monkey from
		/// {2, 3, 4, 5} at LvL3, and Wolf from {2, 3, 4, 5, 6} at LvL2.
		/// </summary>
		private LevelCombosDependenceConfig ()
		{
			// Dictionary.Add throws ArgumentException on a repeated key, so each character type
			// may appear only once below. A second row for the same character makes the
			// constructor throw, and with it the first read of I.
			_dependences = new Dictionary<CharacterType, LevelCombosDependence[]>();
			
			// Tiger
			_dependences.Add(CharacterType.TigerBlue, new LevelCombosDependence[]
			                 	{
			                 		new LevelCombosDependence(LevelType.LvL1, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3})),
			                 		new LevelCombosDependence(LevelType.LvL2, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL3, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL4, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3, 4, 5})),
			                 		new LevelCombosDependence(LevelType.LvL5, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3, 4, 5})), 
			                 		new LevelCombosDependence(LevelType.LvL6, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL7, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL8, CombosCollection.I.GetCombos(CharacterType.TigerBlue, new int[] {2, 3, 4, 5, 6, 7}))
			               	});
			// Pantera
			_dependences.Add(CharacterType.Pantera, new LevelCombosDependence[]
			                 	{
			                 		new LevelCombosDependence(LevelType.LvL1, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3})),
			                 		new LevelCombosDependence(LevelType.LvL2, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL3, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL4, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3, 4, 5})),
			                 		new LevelCombosDependence(LevelType.LvL5, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3, 4, 5})), 
			                 		new LevelCombosDependence(LevelType.LvL6, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL7, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL8, CombosCollection.I.GetCombos(CharacterType.Pantera, new int[] {2, 3, 4, 5, 6, 7}))
			                 	});
			// Panda
			_dependences.Add(CharacterType.Panda, new LevelCombosDependence[]
			                 	{
			                 		new LevelCombosDependence(LevelType.LvL1, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3})),
			                 		new LevelCombosDependence(LevelType.LvL2, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL3, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL4, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3, 4, 5})),
			                 		new LevelCombosDependence(LevelType.LvL5, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3, 4, 5})), 
			                 		new LevelCombosDependence(LevelType.LvL6, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL7, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL8, CombosCollection.I.GetCombos(CharacterType.Panda, new int[] {2, 3, 4, 5, 6, 7}))
			                 	});
			// Bull
			_dependences.Add(CharacterType.Bull, new LevelCombosDependence[]
			                 	{
			                 		new LevelCombosDependence(LevelType.LvL1, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3})),
			                 		new LevelCombosDependence(LevelType.LvL2, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL3, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL4, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3, 4, 5})),
			                 		new LevelCombosDependence(LevelType.LvL5, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3, 4, 5})), 
			                 		new LevelCombosDependence(LevelType.LvL6, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL7, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3, 4, 5, 6})), 
			                 		new LevelCombosDependence(LevelType.LvL8, CombosCollection.I.GetCombos(CharacterType.Bull, new int[] {2, 3, 4, 5, 6, 7}))
			                 	});
			// Kangaroo
			_dependences.Add(CharacterType.Kangaroo, new LevelCombosDependence[]
			                 	{
			                 		new LevelCombosDependence(LevelType.LvL1, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4})),
			                 		new LevelCombosDependence(LevelType.LvL2, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4, 5})),
			                 		new LevelCombosDependence(LevelType.LvL3, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4, 5, 6})),
			                 		new LevelCombosDependence(LevelType.LvL4, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL5, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL6, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL7, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL8, CombosCollection.I.GetCombos(CharacterType.Kangaroo, new int[] {2, 3, 4, 5, 6, 7}))
			                 	});
			// Monkey
			_dependences.Add(CharacterType.Monkey, new LevelCombosDependence[]
			                 	{
			                 		new LevelCombosDependence(LevelType.LvL1, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5})),
			                 		new LevelCombosDependence(LevelType.LvL2, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5, 6})),
			                 		new LevelCombosDependence(LevelType.LvL3, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL4, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL5, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL6, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL7, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL8, CombosCollection.I.GetCombos(CharacterType.Monkey, new int[] {2, 3, 4, 5, 6, 7}))
			                 	});
			                 						 	
			// Wolf
			_dependences.Add(CharacterType.Wolf, new LevelCombosDependence[]
			                 	{
			                 		new LevelCombosDependence(LevelType.LvL1, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6})),
			                 		new LevelCombosDependence(LevelType.LvL2, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL3, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL4, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL5, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL6, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL7, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6, 7})),
			                 		new LevelCombosDependence(LevelType.LvL8, CombosCollection.I.GetCombos(CharacterType.Wolf, new int[] {2, 3, 4, 5, 6, 7}))
			                 	});
		}
		
		/// <summary>
		/// Return true if contains dependencies for the character type
		/// </summary>
		public bool Has(CharacterType characterType)
		{
			// True only for the seven character types added in the constructor; any other
			// CharacterType gives false.
			return _dependences.ContainsKey(characterType);
		}
		
		/// <summary>
		/// Return Dependence for the level
		/// </summary>
		public LevelCombosDependence GetDependenceForLevel(CharacterType characterType, LevelType levelType)
		{
		    // Without this check, the indexer below would throw KeyNotFoundException for a
		    // character missing from the table; with it, such a call falls through to return null.
		    if (Has(characterType))
		    {
		        LevelCombosDependence[] dependences = _dependences[characterType];
		        // A linear scan of the character's entries that matches on each entry's Level
		        // rather than its position; if two entries shared a level, the earlier one would
		        // win. Example: (Panda, LvL4) passes LvL1 to LvL3 and returns the fourth entry,
		        // built from GetCombos(Panda, {2, 3, 4, 5}).
		        foreach(LevelCombosDependence c in dependences) {
                    if (c.Level == levelType)
                    {
                        // Returns the entry object held in the table, so any change a caller makes
                        // through it is seen by every later lookup.
                        return c;
                    }
                }
            }

		    // Reached for an unknown character or for a level that no entry holds, so callers must
		    // check for null before using the result.
		    return null;
		}
	}
}
