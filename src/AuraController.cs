/*
 * On Awake, finds a fixed set of named aura and skull children under AuraParent, stores them in
 * order and switches them all off. Aura(n) turns every entry off and then enables the one entry
 * chosen by n.
 */
using System.Collections.Generic;
using UnityEngine;

public class AuraController : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> auraList;
	public GameObject AuraParent;

	private void Awake()
	{
		ConnectAuras();
		DisableAura();
	}

	private void ConnectAuras()
	{
		if (AuraParent == null)
		{
			Debug.LogError("AuraController AuraParent is not set");
			return;
		}

		// Serialized entries are replaced by the children found here; a missing child is skipped,
		// which shifts every later entry down one index.
		auraList.Clear();

		AddAura("Aura_Blue_Spine2");
		AddAura("Aura_Violet_Spine2");
		AddAura("Aura_Green_Spine2");
		AddAura("Aura_Red_Spine2");
		AddAura("SkullBlue");
		AddAura("SkullViolet");
		AddAura("SkullGreen");
		AddAura("SkullRed");
	}

	private void AddAura(string nameAura)
	{
		if (!AuraParent)
		{
			return;
		}
		
		var currentAura = AuraParent.transform.FindChild(nameAura);
		
		if (currentAura != null)
		{
			auraList.Add(currentAura.gameObject);
		}	
	}

	/// <summary>
	/// Values 1 to 8 enable list entries 0 to 7, and 9 also enables entry 7; any other value,
	/// including 0, leaves every aura off. With all eight children found, Aura(3) shows
	/// Aura_Green_Spine2.
	/// </summary>
	public void Aura(int aura)
	{
		DisableAura();

		switch (aura)
		{
			case 1:
				auraList[0].SetActive(true);
				break;
			case 2:
				auraList[1].SetActive(true);
				break;
			case 3:
				auraList[2].SetActive(true);
				break;
			case 4:
				auraList[3].SetActive(true);
				break;
			case 5:
				auraList[4].SetActive(true);
				break;
			case 6:
				auraList[5].SetActive(true);
				break;
			case 7:
				auraList[6].SetActive(true);
				break;
			case 8:
				auraList[7].SetActive(true);
				break;
			case 9:
				auraList[7].SetActive(true);
				break;
		}
	}

	public void DisableAura()
	{
		if (auraList.Count > 0)
		{
			foreach (var aura in auraList)
			{
				// Entries of destroyed objects compare equal to null in Unity and are skipped.
				if(aura != null)
				{
					aura.SetActive(false);
				}
			}
		}
	}
}
