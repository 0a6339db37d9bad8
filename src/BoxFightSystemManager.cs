/*
 * Global gate for box-fight hits. The first event raises OnBoxFightSystemManagerAction and then
 * locks, and later events are dropped until Unlock is called.
 */
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public static class BoxFightSystemManager
{  
    public const string TAG_KICK = "kickTrigger";
    public const string TAG_HIT = "hitTrigger";
    /// <summary>
    /// Seconds that KickBoxController waits before it unlocks.
    /// </summary>
    public const float WAIT_TIME = 0f;

    private static bool _isLocked = false;

    public static event BoxFightSystemManagerAction OnBoxFightSystemManagerAction;

    public static bool IsLocked
    {
        get { return _isLocked; }
    }

    public static void OnBoxFightSystemManagerEvent(BoxFightType actionType, string kickCharacterID, string hitCharacterID)
    {
        if (!_isLocked)
        {
			if(OnBoxFightSystemManagerAction != null)
            {
                OnBoxFightSystemManagerAction(actionType, kickCharacterID, hitCharacterID);
            }

            // The lock is set even when no handler is subscribed, so an unheard event still blocks
            // later ones.
            _isLocked = true;
        }
    }

    public static void Unlock()
    {
        _isLocked = false;
    }
}
