/*
 * Clamps the camera's x position so an orthographic view stays inside a 25-unit-wide map, using
 * bounds computed by SetFighter.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class GameCameraMove : MonoBehaviour
{
    public float wScene = 0f;
    public float xL = 0f;
    public float xR = 0f;
    private float minX = 0f;
    private float maxX = 0f;
    private float mapX = 25f;

    /// <summary>
    /// Before SetFighter runs, minX and maxX are both 0, which pins the camera to x = 0.
    /// </summary>
    private void LateUpdate()
    {
        Vector3 pos = this.transform.position;		
		pos.x = Mathf.Clamp(pos.x, minX, maxX);
		transform.position = pos;
    }


    public void SetFighter(Transform fighter, DirectionType td)
    {
        float h = (Camera.main).camera.orthographicSize;
        // Half the view width equals half the height times the aspect ratio. With size 5 at 16:9,
        // w ≈ 8.89, so the bounds are about −3.61 to 3.61.
        float w = h * Screen.width / Screen.height;
        minX = w - mapX / 2.0f;
        maxX = mapX / 2.0f - w;
    }  
}
