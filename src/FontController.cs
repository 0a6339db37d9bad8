using UnityEngine;

/// <summary>
/// Empty Start and Update still make Unity call them every frame.
/// </summary>
public class FontController : MonoBehaviour
{   
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

}
