using UnityEngine;

public class SpawnPoints : MonoBehaviour {
	
	public SpawnPoint[] Points;

	public static SpawnPoints I{
		get;
		private set;
	}

	void Awake() {
		I = this;
	}

	public SpawnPoint GetPoint(com.VelteRel.Games.TribalFight.DirectionType directionType)
	{
		// Returns the first match in array order, or null when none matches.
		foreach (SpawnPoint spawn in Points) {
			if(spawn.DirectionType == directionType)
			{
				return spawn;
			}
		}
		return null;
	}
}
