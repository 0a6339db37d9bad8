/*
 * Keeps ShowObject hidden from Awake until Start, then shows it.
 */
using UnityEngine;

public class StarController : MonoBehaviour {

	public GameObject ShowObject;

	void Awake(){
		ShowObject.SetActive(false);
	}

	void Start () {
		ShowObject.SetActive(true);
	}
	
}
