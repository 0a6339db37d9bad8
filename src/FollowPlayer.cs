/*
 * Keeps this object at the Player-tagged object's position plus offset, every frame.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour 
{
    public Vector3 offset;
    private Transform player;

    private void Awake()
    {
        // An object tagged Player must exist when Awake runs, or reading transform throws.
        player = GameObject.FindGameObjectWithTag("Player").transform; 
    }

    private void Update()
    {
        transform.position = player.position + offset;
    }
}
