/*
 * On start, passes the main object and skin model to SkinCombineManager.SkinCombined.
 */
using UnityEngine;

public class SkinningSet : MonoBehaviour {
    public GameObject mainObject;
    public SkinModel skinModel;

	// Use this for initialization
	void Start () {
        SkinCombineManager.SkinCombined(this.mainObject, this.skinModel);
	}
}
