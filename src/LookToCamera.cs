/*
 * Turns this object toward a camera in every LateUpdate, and uses the main camera when none is
 * assigned in the inspector.
 */
using UnityEngine;

public class LookToCamera : MonoBehaviour {

	private Transform trans;
	public Transform cameraTrans;
	

	void Start ()
	{
		trans = transform;
		if (!cameraTrans) {
			cameraTrans = Camera.main.transform;
		}
	}

	void LateUpdate ()
	{
		trans.LookAt (cameraTrans.position, Vector3.up);
	}
}
