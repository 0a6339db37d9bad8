/*
 * Once Shoot activates it, the projectile flies forward at 15 units per second. On the first
 * trigger hit that both name checks accept, it attaches targetFX as a child, stops moving, removes
 * its particle system, and destroys itself after two seconds.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class Tiger_Fireball_Controller : Fireball_Controller {
	
	public override void Shoot(int d, CharacterType ct) {
		direction = d;
		_characterType = ct;
		isActive = true;
	}

	void Update () {
		if(isActive){
			this.transform.Translate(Vector3.forward * 15f *Time.deltaTime);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(isActive && isNoITarget(other.name) && CanTarget(other.name)){
			GameObject effect = (GameObject) Instantiate(targetFX);
			isActive = false;
			effect.transform.parent = this.transform;
			effect.transform.localPosition = new Vector3(0f, 0f, 0f);
			effect.transform.localScale = new Vector3(1f, 1f, 1f);
			
			Destroy(this.gameObject.GetComponent<ParticleSystem>());
			Destroy(this.gameObject, 2f);
		}
	}
	
}
