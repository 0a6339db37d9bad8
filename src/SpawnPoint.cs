/*
 * Marks a spawn position and direction, and moves a given transform onto it, ignoring null.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class SpawnPoint : MonoBehaviour {
	
	public DirectionType DirectionType;
	
	public void Set(Transform t) {
		if(t) {
			t.position = transform.position;
		}
	}
}
