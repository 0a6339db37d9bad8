/*
 * Static values shared through the class: current index, currency, bet and character result
 * parameters; LevelsDone always returns 5.
 */
using com.VelteRel;
using com.VelteRel.Configuration.Data;
using UnityEngine;
using Bet = com.VelteRel.Configuration.Data.BetForDuels;


public class LevelsManager : MonoBehaviour
{
		public static int currentIndex;
		public static CurrencyType cur;
		public static Bet Bet;

		public static int LevelsDone {
				get {
						return 5;
				}
		}
	
		public static mdl_CharacterResultParams _characterParams;
}
