/*
 * Empty Unity component whose Start and Update run no code.
 */
using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class FighterClient : MonoBehaviour
{
	void Start () {
	}
	
	void Update () {
	
	}
}
