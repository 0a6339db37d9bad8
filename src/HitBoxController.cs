/*
 * Hittable box of a fighter; KickBoxController reads its ID when a kick enters it.
 */
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class HitBoxController : BoxController
{  
    private void OnTriggerEnter(Collider other) { }  
}
