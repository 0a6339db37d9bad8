/*
 * Makes this object follow the mouse in world space and drags the map camera with it.
 */
using UnityEngine;


public class CameraDrag : MonoBehaviour
{
    public WorldMapCamera MapCamera;
    void Start () {
	
	}
    
    void Update ()
	{
	    Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Z is flattened to 0 so the object stays on the map plane.
        transform.position = new Vector3(pos.x, pos.y, 0);
        if (MapCamera)
        {
            // Copies localPosition, so the two positions match only when both objects share a
            // parent frame.
            MapCamera.transform.localPosition=transform.localPosition;
        }
    }

    public void OnClick()
    {
    }

    public void OnMouseDown()
    {
    }
}
