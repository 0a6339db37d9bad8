/*
 * Reload restarts the current scene by loading it again by name.
 */
using UnityEngine;

public class DevShowAnimation : MonoBehaviour {

	public void Reload()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}
}
