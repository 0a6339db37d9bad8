/*
 * Keeps two lookup tables: animations parsed from the Configs/AnimationXMLConfig text resource,
 * and per-character speed multipliers. Init fills both and must run before any lookup.
 * GetAnimation resolves the character, then the action, then the opponent through mdl_Animations.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

namespace AnimationSystem {

	public static class AnimationManager {
	
		private static Dictionary<CharacterType, Dictionary<AnimationActionType, mdl_Animations>> _gameAnimationData;
		private static Dictionary<ActionType, Dictionary<CharacterType, float>> _speedCorrectAction;
		
		public static void Init(){
			_gameAnimationData = new Dictionary<CharacterType, Dictionary<AnimationActionType, mdl_Animations>>();
			_gameAnimationData = AnimationParser.Parse(((UnityEngine.TextAsset)UnityEngine.Resources.Load("Configs/AnimationXMLConfig", typeof(UnityEngine.TextAsset))).text);
			
			_speedCorrectAction = new Dictionary<ActionType, Dictionary<CharacterType, float>>();
			_speedCorrectAction = SpeedAnimationParser.Parse();
		}

		/// <summary>
		/// Returns null when the character or action is absent. A found action can still give null
		/// if it has neither an entry for the opponent nor a default.
		/// </summary>
		public static mdl_Animation GetAnimation(CharacterType chrType, AnimationActionType at, CharacterType opponentType){
			if(_gameAnimationData.ContainsKey(chrType) && _gameAnimationData[chrType].ContainsKey(at)){
				return _gameAnimationData[chrType][at].GetAnimation(opponentType);
			}
			return null;
		}
		
		/// <summary>
		/// Any missing action or character gives 1, a neutral multiplier.
		/// </summary>
		public static float GetSpeedCorrect(ActionType actionType, CharacterType ct){
			if(_speedCorrectAction.ContainsKey(actionType)){
				if(_speedCorrectAction[actionType].ContainsKey(ct)){
					return _speedCorrectAction[actionType][ct];
				}
				return 1f;
			}
			return 1f;
		}
		
	}

}
