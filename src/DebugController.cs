using UnityEngine;
using com.VelteRel;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;

/// <summary>
/// Debug actions, presumably bound to UI buttons, for currency and Kangaroo's lock state.
/// </summary>
public class DebugController : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void AddGold()
    {
        // Each call adds a fixed 10 gold.
        MoneyManager.I.Add(CurrencyType.Gold, 10);
    }

    public void AddSilver()
    {
        MoneyManager.I.Add(CurrencyType.Silver, 10);
    }

    /// <summary>
    /// Logs the lock state straight after unlocking so the change can be checked in the console.
    /// </summary>
    public void UnlockKang()
    {
        Team.I.GetCrewman(CharacterType.Kangaroo).Unlock();
        Debug.Log("IsLock = "+Team.I.GetCrewman(CharacterType.Kangaroo).IsLocked);
    }

    public void LockKang()
    {
        Team.I.GetCrewman(CharacterType.Kangaroo).Lock();
    }

    public void OpenKang()
    {
        Team.I.GetCrewman(CharacterType.Kangaroo).Open();
    }

    public void CloseKang()
    {
        Team.I.GetCrewman(CharacterType.Kangaroo).Close();
    }
}
