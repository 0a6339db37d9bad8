/*
 * Base for projectile controllers. Shoot stores the direction and shooter type and activates the
 * projectile. The two helpers let subclasses filter trigger hits by the collided object's name.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;


public class Fireball_Controller : MonoBehaviour {

	protected int direction;
	public GameObject targetFX;
	
	protected CharacterType _characterType;
	
	protected bool isActive;

	public virtual void Shoot(int d, CharacterType ct) {
		direction = d;
		_characterType = ct;
		isActive = true;
	}
	
	/// <summary>
	/// Returns false only for the four listed pairs of shooter type and clone name, so that shooter
	/// ignores those objects; every other pair passes.
	/// </summary>
	protected bool isNoITarget(string target){
		if(_characterType == CharacterType.TigerRed && target == "chr_TigerBluePref(Clone)"){ return false; };
		if(_characterType == CharacterType.Pantera && target == "chr_PanteraPref(Clone)"){ return false; };
		if(_characterType == CharacterType.Panda && target == "chr_PandaPref(Clone)"){ return false; };
		if(_characterType == CharacterType.Bull && target == "chr_BullPref(Clone)"){ return false; };
		return true;
	}
	
	/// <summary>
	/// Only these four instantiated prefab names count as targets.
	/// </summary>
	protected bool CanTarget(string target){
		if(target == "chr_TigerBluePref(Clone)"){ return true; };
		if(target == "chr_PanteraPref(Clone)"){ return true; };
		if(target == "chr_PandaPref(Clone)"){ return true; };
		if(target == "chr_BullPref(Clone)"){ return true; };
		return false;
	}
	
}
