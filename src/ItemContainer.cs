/*
 * Holds one item slot on a character. ShowItem hides the slot for ID −1 or when the item's add
 * type does not match this slot. It builds a new instance when the ID changes, using the placement
 * for this character and side. For an unchanged ID it shows the cached instance again, or rebuilds
 * it if that instance was destroyed. Init sets the character used for placement lookup and should
 * be called before ShowItem.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class ItemContainer : MonoBehaviour
{
    public ItemType itemType;
    public ItemSideType itemSideType;     
    public AddItemType cAddItemType = AddItemType.One;

    private GameObject curentInstObject;
    private int curentObjID = ItemPrefabsData.NO_ITEM_ID;

    private CharacterType characterType;
    
    public void Init(CharacterType ct)
    {
        characterType = ct;
    }

    public void ShowItem(int ID)
    {
        // −1 is checked first, so that ID never reaches the dictionary lookup.
        if (ID == -1 || cAddItemType != ItemPrefabsManager.itemsPrefabs[ID].addItemType)
        {
            HideItem();
        }
        else
        {
            if (curentObjID != ID)
            {
                Destroy(curentInstObject);

                GameObject itemObj = ItemPrefabsManager.itemsPrefabs[ID].go;
                // The Dictionary indexer throws KeyNotFoundException if the item has no placement
                // for this character or side.
                ItemTransform itemT = ItemPrefabsManager.itemsPrefabs[ID].transformData[characterType][itemSideType];

                GameObject institemObj = (GameObject)Instantiate(itemObj);
                institemObj.transform.parent = this.transform;
                institemObj.transform.localPosition = itemT.itemPosition;
                institemObj.transform.localEulerAngles = itemT.itemRotation;
                institemObj.transform.localScale = itemT.itemScale;

                curentObjID = ID;
                curentInstObject = institemObj;
            }
            else
            {
                if (curentInstObject != null)
                {
                    curentInstObject.SetActive(true);
                }
                else
                {
                    // The cached ID is reset so the recursive call takes the rebuild branch.
                    curentObjID = ItemPrefabsData.NO_ITEM_ID;
                    ShowItem(ID);
                }
            }
        }
    }

    /// <summary>
    /// The instance is deactivated rather than destroyed, so the same ID can be shown again
    /// cheaply.
    /// </summary>
    public void HideItem()
    {
        if (curentInstObject != null)
        {
            curentInstObject.SetActive(false);
        }
    }
}
