/*
 * Moves the camera horizontally toward a point derived from the player and opponent positions on
 * each physics step, leaving its y and z unchanged. FixedUpdate acts only while both transforms
 * are assigned, and it calls TrackCenter, which eases the camera toward that point with Lerp.
 * TrackPlayer and the margin checks make up a separate mode. That mode follows the player alone
 * once the camera is farther than xMargin or yMargin away, and clamps the result to the box from
 * minXAndY to maxXAndY.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Matching.Data;

public class CameraFollow : MonoBehaviour 
{
	public Vector2 maxXAndY;
	public Vector2 minXAndY;
	public Transform player;
    public Transform opponent;
	public float xMargin = 1f;
	public float yMargin = 1f;
	public float xSmooth = 8f;
	public float ySmooth = 8f;

    /// <summary>
    /// Static, so every instance shares one value, and each Awake resets it.
    /// </summary>
    public static bool IsFocus = false;

    private void Awake()
    {
        IsFocus = false;
    }

    /// <summary>
    /// Without a player this returns false, which keeps that axis where it is.
    /// </summary>
    private bool CheckXMargin()
    {
        if(player)
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
        return false;
    }

	private bool CheckYMargin()
	{
        if (player)
            return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
        return false;
	}

	private void FixedUpdate()
    {
        
        if(player && opponent)
        {
            TrackCenter();
      
        }
     
	}

    private void TrackPlayer()
    {
            if(player && opponent)
        {
            float targetX = transform.position.x;
            float targetY = transform.position.y;
           
            if (CheckXMargin())
                targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);

            if (CheckYMargin())
                targetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
           
            
            // Clamping comes after smoothing, so the box limits the final position even when the
            // player stands outside it.
            targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
            targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);
            
                    transform.position = new Vector3(targetX, targetY, transform.position.z);
                }
    }

    private void TrackCenter()
    {
        if (player && opponent)
        {
            float distance = DistanceMeter.I.Distance;
            float targetX = 0;
            if (distance > 10)
            {
                 // Only the larger x is made absolute. Example: player at 2 and opponent at 14
                 // give 2 + 14 = 16, and the center below becomes 16 / 1.6 = 10.
                 targetX = Mathf.Min(player.position.x, opponent.position.x) + Mathf.Abs(Mathf.Max(player.position.x, opponent.position.x));
            }
            else
            {
                // Here only the player counts. At x 2, the minimum is 2 and the absolute maximum
                // is 8, so targetX is 10 and the center is 6.25.
                targetX = Mathf.Min(player.position.x, player.position.x + 6) + Mathf.Abs(Mathf.Max(player.position.x, player.position.x + 6));
            }
            float targetXCenter = targetX/1.6f;
            Vector3 newPosition = new Vector3(targetXCenter, transform.position.y, transform.position.z);
           
                    // Inside FixedUpdate, Time.deltaTime is the fixed step. With xSmooth 8 and a
                    // 0.02 step the factor is 0.16, so each step closes 16% of the gap.
                    transform.position = Vector3.Lerp(transform.position, newPosition, xSmooth * Time.deltaTime);
                }
    }
}
