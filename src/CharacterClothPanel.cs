/*
 * Rebuilds a grid of CharacterClothItem rows for one item type. Old rows are destroyed, the type
 * is kept in a static, aura lists get an empty placeholder row first, and then one row is added
 * for each item of that type. A prize item's name is parsed as a character type, and the item is
 * skipped unless it belongs to the current character and is unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Items = com.VelteRel.Games.TribalFight.Items.Data;
using _Trbl = com.VelteRel.Games.TribalFight;
using _D = com.VelteRel.Games.TribalFight.Data;

public class CharacterClothPanel : MonoBehaviour
{
	public GameObject itemPreff;
	public UIGrid itemGrid;
	
	/// <summary>
	/// Static, so it is shared by all panels and holds the type of the most recent Init.
	/// </summary>
	public static _Trbl.ItemType lastCharacterClothType;
	
	List<GameObject> items = new List<GameObject>();
	
	public void Init(_Trbl.ItemType itemType)
	{
		if(items.Count > 0)
		{
			foreach(GameObject obj in items)
			{
				Destroy(obj);
			}
		}
		// Clearing the list drops references to rows already passed to Destroy, which removes them
		// only at the end of the frame.
		items.Clear();

		lastCharacterClothType = itemType;
		// The aura placeholder row is initialised with null, so it shows the unknown icon and no
		// buttons.
		if(itemType == _Trbl.ItemType.Aura)
		{
			GameObject Item = (GameObject)Instantiate(itemPreff);
			Item.transform.parent = itemGrid.transform;
			Item.transform.localScale = new Vector3(1f,1f,1f);
			Item.GetComponent<CharacterClothItem>().Init(null);
			items.Add(Item);
		}
		foreach (Items.Item  item in com.VelteRel.Games.TribalFight.Items.ItemsManager.I.Items.Get(itemType))
		{
			if(item.IsPrize)
			{
				// Enum.Parse throws if a prize item's Name is not a CharacterType member.
				var prizedCharacter = (_Trbl.CharacterType)System.Enum.Parse(typeof(_Trbl.CharacterType), item.Name);
				// A prize item is listed only if it is unlocked and belongs to the current character.
				if(prizedCharacter != _D.Team.I.CurrentCharacter.Type || item.IsLocked)//если это призовой персонаж и он не текущий - пропускаем
				{
					continue;
				}
			}
			GameObject Item = (GameObject)Instantiate(itemPreff);
			Item.transform.parent = itemGrid.transform;
			Item.transform.localScale = new Vector3(1f,1f,1f);
			Item.GetComponent<CharacterClothItem>().Init(item);
			items.Add(Item);	
		}
		// By the end of the frame the destroyed rows are gone and the new ones are parented, so
		// the grid lays out only the current rows.
		StartCoroutine(WaitAndReposition());
	}
	
	IEnumerator WaitAndReposition()
	{
        yield return new WaitForEndOfFrame();
		itemGrid.repositionNow = true;	
	}
}
