/*
 * One item definition: its ID, its prefab loaded from Resources, its type and add type, and a
 * placement for each character type and item side.
 */
using UnityEngine;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;

public class ItemPrefabsData
{
    public const int NO_ITEM_ID = -1;

    public readonly int ID;
    public readonly GameObject go;
    public readonly ItemType itemType;
    public readonly AddItemType addItemType;
    public readonly Dictionary<CharacterType, Dictionary<ItemSideType, ItemTransform>> transformData;
    
    public ItemPrefabsData(int i, string toPref, ItemType it, AddItemType ait)
    {
        ID = i;
        itemType = it;                		
        addItemType = ait;
        // The prefab is loaded once here; the field is null if no asset exists at the path.
        go = Resources.Load<GameObject>(toPref);
        transformData = new Dictionary<CharacterType, Dictionary<ItemSideType, ItemTransform>>();
    }

    /// <summary>
    /// Creates the inner dictionary for a character on first use. Adding the same side twice for
    /// one character throws ArgumentException from Dictionary.Add.
    /// </summary>
    public void AddItemTransform(CharacterType ct, ItemSideType ist, ItemTransform it)
    {
        if (transformData.ContainsKey(ct))
        {
            if (transformData[ct] == null)
            {
                transformData[ct] = new Dictionary<ItemSideType, ItemTransform>();
            }

            transformData[ct].Add(ist, it);
        }
        else
        {
            transformData.Add(ct, new Dictionary<ItemSideType, ItemTransform>());
            transformData[ct].Add(ist, it);
        }
    }
}
