/*
 * Builds the EffectType-keyed effect table from XML text. Parse resets the static fields and loads
 * the document without external resolution. Each "fxitem" element becomes one mdl_EffectData,
 * whose prefab is loaded from Resources by its preff path.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using UnityEngine;

namespace AnimationSystem
{
    internal static class EffectsParser
    {
        private static Dictionary<EffectType, mdl_EffectData> gameFXData;
        private static XmlDocument fxItemConfig;
        public static Dictionary<EffectType, mdl_EffectData> Parse(string XmlConfig)
        {
         	gameFXData = new Dictionary<EffectType, mdl_EffectData>();
			fxItemConfig = new XmlDocument();
			fxItemConfig.XmlResolver = null;
            fxItemConfig.LoadXml(XmlConfig);
            ParseItems();
            return gameFXData;
        }

        private static void ParseItems()
        {
            XmlNodeList fxItemNodeList = fxItemConfig.GetElementsByTagName("fxitem");
            for (int i = 0; i < fxItemNodeList.Count; i++)
            {
                AddFXItems(fxItemNodeList[i]);
            }
        }

        private static void AddFXItems(XmlNode xmlNode)
        {
           	// Every attribute here is required, and a missing one throws uncaught, failing all of
           	// Parse. ib equal to 1 sets the flag; any other integer clears it.
           	mdl_EffectData efxData = new mdl_EffectData(
				int.Parse(xmlNode.Attributes["id"].Value),
				xmlNode.Attributes["name"].Value,
				(GameObject)Resources.Load(xmlNode.Attributes["preff"].Value, typeof(GameObject)),
				xmlNode.Attributes["boneName"].Value,
				float.Parse(xmlNode.Attributes["delay"].Value, CultureInfo.InvariantCulture),
				StrToVector3(xmlNode.Attributes["offset"].Value),
				(int.Parse(xmlNode.Attributes["ib"].Value) == 1) ? true : false
			);
			
			// The numeric id doubles as the key, so a repeated id makes Add throw.
			gameFXData.Add((EffectType) efxData.efx_ID, efxData);
        }
        
    	/// <summary>
    	/// "0,1.5,-2" gives (0, 1.5, -2). Values past the third are ignored, and fewer than three
    	/// throw.
    	/// </summary>
    	private static Vector3 StrToVector3(string v3data){
			var f3 = v3data.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(f3[0], f3[1], f3[2]);
		}

    }
}
