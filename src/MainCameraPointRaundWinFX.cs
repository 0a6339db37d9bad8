/*
 * Spawns the win effect as a child at this point's local origin and removes it two seconds later.
 */
using UnityEngine;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight;

public class MainCameraPointRaundWinFx : MonoBehaviour {
	public GameObject winFX;

	public MainCameraPointRaundWinFx () {
	}


	public void Play(){
		GameObject win = (GameObject)Instantiate(winFX,Vector3.zero,Quaternion.identity);
		win.transform.parent = this.transform;
		win.transform.localPosition = Vector3.zero;
		win.transform.localRotation = Quaternion.identity;
		Destroy(win,2f);
	}

}
