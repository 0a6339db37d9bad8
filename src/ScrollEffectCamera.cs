using UnityEngine;

/// <summary>
/// Sets its local position once at start.
/// </summary>
public class ScrollEffectCamera : MonoBehaviour 
{

    public Vector3 Position;
	// Use this for initialization
	void Start () 
    {
        transform.localPosition = Position;
	}

    // Update is called once per frame
    void Update()
    {

    }
}
