using UnityEngine;

using com.VelteRel.Data;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.GameplayControllers;
using com.VelteRel.Events;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.GameFlow.Processors;
using com.VelteRel.Games.TribalFight.GameFlow.States;

/// <summary>
/// Holds no behaviour; Start and Update are empty.
/// </summary>
public class FighterClient : MonoBehaviour
{
	void Start () {
	}
	
	void Update () {
	
	}
}
