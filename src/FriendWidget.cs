using UnityEngine;
using com.VelteRel.Friends.Data;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class FriendWidget : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
	
	}
	
	// Update is called once per frame
	private void Update ()
	{
	
	}
}
