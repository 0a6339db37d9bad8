/*
 * Global item table keyed by ID. Init must run before ItemContainer.ShowItem reads itemsPrefabs.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ItemPrefabsManager
{
    public static Dictionary<int, ItemPrefabsData> itemsPrefabs;

    public static void Init()
    {
        itemsPrefabs = new Dictionary<int, ItemPrefabsData>();
        // Parse returns a new dictionary, which replaces the one created on the line above.
        itemsPrefabs = ItemPrefabsManagerParser.Parse();
    }
}
