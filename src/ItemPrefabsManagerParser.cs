/*
 * Builds the item table from the Configs/ItemPrefabConfig XML text asset. Each item element
 * carries type, id, preff and tt attributes. Each of its children names a character type, and each
 * grandchild gives a side (st) with position, rotation and scale strings (p, r, s) that
 * ItemTransform parses. Parse fills a static dictionary, created anew on each call, and returns
 * it.
 */
using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public static class ItemPrefabsManagerParser
{
	private static Dictionary<int, ItemPrefabsData> ItemTempData;
	private static XmlDocument ItemConfig;
	
	public static Dictionary<int, ItemPrefabsData> Parse()
	{
		ItemTempData = new Dictionary<int, ItemPrefabsData>();

		// Resources.Load returns null for a missing asset, which makes file.text throw.
		TextAsset file = (TextAsset) Resources.Load("Configs/ItemPrefabConfig", typeof (TextAsset));

		ItemConfig = new XmlDocument ();
		ItemConfig.LoadXml (file.text);
		ParseItems ();

		return ItemTempData;
	}

	private static void ParseItems ()
	{
		var items = ItemConfig.GetElementsByTagName("item");
		// Item elements are read at any depth in the document, in document order.
		for(var i = 0; i < items.Count; i++)
		{
			AddItems(items[i]);
		}
	}

	private static void AddItems(XmlNode xmlNode)
	{
		// Integer values are cast to the enums without any range check.
		var type = (ItemType) (int.Parse(xmlNode.Attributes["type"].Value));
		var id = int.Parse(xmlNode.Attributes["id"].Value);
		var pref = xmlNode.Attributes["preff"].Value;
		var at = (AddItemType) (int.Parse(xmlNode.Attributes["tt"].Value));
		
		var item = new ItemPrefabsData(id, pref, type, at);
      
		var childItems = xmlNode.ChildNodes;

		if (childItems.Count > 0)
        {
			for(var child_n = 0; child_n < childItems.Count; child_n++)
			{
                // Every direct child of an item must carry a type attribute, or reading it throws.
                var ct = (CharacterType) (int.Parse(childItems[child_n].Attributes["type"].Value));
                var childItemsData = childItems[child_n].ChildNodes;
                
                if (childItemsData.Count > 0)
                {
                    for (int child_item_n = 0; child_item_n < childItemsData.Count; child_item_n++)
                    {                        
                        ItemSideType ist = (ItemSideType)(int.Parse(childItemsData[child_item_n].Attributes["st"].Value.ToString()));                        
                        ItemTransform it = new ItemTransform(childItemsData[child_item_n].Attributes["p"].Value.ToString(), childItemsData[child_item_n].Attributes["r"].Value.ToString(), childItemsData[child_item_n].Attributes["s"].Value.ToString());
                        item.AddItemTransform(ct, ist, it);
                    }
                }
			}
		}
		
		// A repeated id throws ArgumentException, which stops the whole parse.
		ItemTempData.Add(id, item);
	}
}
