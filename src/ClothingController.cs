/*
 * Collects the child item containers, groups them by item type, and hides them all on Awake. Show
 * displays one item across every container of its type, except that player skins go through
 * SkinWorkManager. ShowInBattle hides everything, then replays each of the crewman's items through
 * Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Items.Data;
using UnityEngine;

public class ClothingController : MonoBehaviour {
	public List<ItemContainer> ContainerObj;
	/// <summary>
	/// Filled in Awake, where each type maps to all child containers of that type.
	/// </summary>
	private Dictionary<ItemType, List<ItemContainer>> Containers;

	Dictionary<ItemType, int> wornItems;

	bool isSetSkin;

	// Use this for initialization
	void Awake() {

		isSetSkin = false;
		// Replaces any inspector-assigned list with the child containers found at runtime.
		ContainerObj = GetComponentsInChildren<ItemContainer>().ToList();
		Containers = new Dictionary<ItemType, List<ItemContainer>>();
		foreach (var container in ContainerObj) {
			if (Containers.ContainsKey(container.itemType)) {
				Containers[container.itemType].Add(container);
			} else {
				Containers.Add(container.itemType, new List<ItemContainer>());
				Containers[container.itemType].Add(container);
			}

			container.Init(GetComponent<FighterView>().CharacterType);

		}
		HideAll();


	}
	void HideAll() {
		foreach (var items in Containers.Values) {
			foreach (var item in items) {
				item.HideItem();
			}
		}
	}

	public void Show(int id, ItemType t, bool isEqup) {
		var charType = GetComponent<FighterView>().CharacterType;
		// Player skins skip the containers, even when Skin containers exist.
		if (t == ItemType.Skin && charType == CharacterType.Player) {
			SkinWorkManager.SetSkin(this.gameObject, charType, isEqup);
		} else if (Containers.ContainsKey(t)) {
			foreach (var container in Containers[t]) {
				container.ShowItem(id);
			}

		}
		// For an unequipped skin, the crewman's avatar texture is applied for any character type.
		if (isEqup == false && t == ItemType.Skin) {
			AvatarTemplateManager.I.SetAvatarTexture(this.gameObject, charType, Team.I.GetCrewman(charType).AvatarIndex);
		}
	}
	public void ShowInBattle(CharacterType ct) {
		// Hiding first leaves hidden any container with no matching item in the crewman's list.
		HideAll();
		var chars = Team.I.GetCrewman(ct);
		foreach (Item item in chars.Items) {
			Show(item.Id, item.Type, item.IsEquiped);
		}

	}

}
