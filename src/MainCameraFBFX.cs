/*
 * Plays a camera effect when the reported value first becomes 1.
 */
using UnityEngine;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight;

public class MainCameraFBFx : MonoBehaviour {
	static float fbcount;

	public static MainCameraPointRaundWinFx point = null;
	public MainCameraFBFx () {
	}

	void Start(){
		if(transform.FindChild("pointFB"))
			point = transform.FindChild ("pointFB").GetComponent<MainCameraPointRaundWinFx> ();
	}

	public static void PlayFBFx(float fb){
		// fbcount remembers the last value, so calls of 0, 1, 1 play the effect once.
		if(fb == 1 && fbcount != fb && point != null){
			point.Play();
		}
		fbcount = fb;
	}
}
