/*
 * When this kick box enters another fighter's hit box during a kick, it reports a KICK with both
 * IDs to BoxFightSystemManager. It then unlocks the manager after WAIT_TIME.
 */
using System.Collections;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class KickBoxController : BoxController
{
    private void OnTriggerEnter(Collider other)
    {
		// The ID comparison stops a fighter from hitting itself. The lock check skips work while
		// another hit is still pending.
		if (other.tag == BoxFightSystemManager.TAG_HIT 
            && other.gameObject.GetComponent<BoxController>().ID != ID
            && this.isKickNow
            && !BoxFightSystemManager.IsLocked)
		{
            string hitCharacterID = other.gameObject.GetComponent<BoxController>().ID;
            BoxFightSystemManager.OnBoxFightSystemManagerEvent(BoxFightType.KICK, ID, hitCharacterID);
			// The unlock coroutine runs on this component, so it stops if this object is disabled
			// first.
			StartCoroutine(WaitAndUnlock());
		}
    }

	private IEnumerator WaitAndUnlock()
	{
		yield return new WaitForSeconds(BoxFightSystemManager.WAIT_TIME);
        BoxFightSystemManager.Unlock();
	}
}
