/*
 * Describes one animation of a character against a given opponent: its name, sound and effect id
 * lists, timings, movement flags, shake strength and a substitute action type. Properties are set
 * only by the constructor. mdl_Animations builds instances from XML attributes.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

namespace AnimationSystem {

	public class mdl_Animation {
	
		/// <summary>
		/// ad fills animationDistance but sits between icd and iac, so the argument order differs
		/// from the assignment order below.
		/// </summary>
		public mdl_Animation(CharacterType chrtype, CharacterType oppType, AnimationActionType atype,
			string aname, List<int> asound, List<int> afx, 
			float atime, float awtime, bool iscdir, bool icd, float ad, bool iac, bool ibc, 
			float sk, AnimationActionType mat){
			
			characterType = chrtype;
			opponentType = oppType;
			actionType = atype;
			animationName = aname;
			animationSounds = asound;
			animationFXs = afx;
			animationTime = atime;
			animationWaitTime = awtime;
			IsChangeDirection = iscdir;
			IsControllDistance = icd;
			IsAnimationCorrect = iac;
			IsBlockCorrect = ibc;
			animationDistance = ad;
			animationShake = sk;
			actionTypeModified = mat;
		}

		public CharacterType characterType { get ; private set ;}
		public CharacterType opponentType { get ; private set; }
		public AnimationActionType actionTypeModified { get ; private set; }
		public AnimationActionType actionType { get ; private set; }
		public string animationName { get ; private set; }
		public List<int> animationSounds { get ; private set; }
		public List<int> animationFXs { get ; private set; }
		public float animationTime { get ; private set; }
		public float animationWaitTime { get ; private set; }
		public bool IsChangeDirection {get; private set;}
		public bool IsControllDistance {get; private set;}
		public float animationDistance {get; private set;}
		public bool IsAnimationCorrect {get; private set;} //Корректировать длину анимации
		public bool IsBlockCorrect {get; private set;} //Корректировать блок местоположениия
		public float animationShake {get; private set;}
		/// <summary>
		/// Any positive shake counts; zero or a negative value means no shake.
		/// </summary>
		public bool IsNeedShake {get{ return (animationShake > 0); }}
	
	}
	
}
