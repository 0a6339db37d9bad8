/*
 * Maps an integer code to a list of sounds. Parse resets the static fields and loads the XML
 * without external resolution. Each "sfxitem" element gives one list, and each of its children
 * becomes an mdl_SoundFX with its clip loaded from Resources.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

namespace AnimationSystem
{
    internal static class SoundsParser
    {
        private static Dictionary<int, List<mdl_SoundFX>> gameFXData;
        private static XmlDocument sfxItemConfig;
        public static Dictionary<int, List<mdl_SoundFX>> Parse(string XmlConfig)
        {
         	gameFXData = new Dictionary<int, List<mdl_SoundFX>>();
			sfxItemConfig = new XmlDocument();
			sfxItemConfig.XmlResolver = null;
            sfxItemConfig.LoadXml(XmlConfig);
            ParseItems();
            return gameFXData;
        }

        private static void ParseItems()
        {
            XmlNodeList fxItemNodeList = sfxItemConfig.GetElementsByTagName("sfxitem");
            for (int i = 0; i < fxItemNodeList.Count; i++)
            {
                AddFXItems(fxItemNodeList[i]);
            }
        }

        private static void AddFXItems(XmlNode xmlNode)
        {
            // A missing or non-numeric at throws uncaught and stops Parse. A repeated value throws
            // at the Add below.
            int at = int.Parse(xmlNode.Attributes["at"].Value);
            XmlNodeList nodes = xmlNode.ChildNodes;
            List<mdl_SoundFX> ls = new List<mdl_SoundFX>();
            if (nodes.Count > 0) {
                for (int i = 0; i < nodes.Count; i++) {
                	// A failing child is logged and left out, including a comment node whose
                	// Attributes is null. A list can therefore be shorter than its children, or
                	// empty.
                	try{
                    	ls.Add(ParseSFXModels(nodes[i]));
                	}catch(System.Exception ex){
                		Debug.LogError(ex.StackTrace);
                	}
                }
            }
            gameFXData.Add(at, ls);
        }
        
        private static mdl_SoundFX ParseSFXModels(XmlNode xmlNode)
        {
        	// d, v and st fill delay, volume and start offset in that order. They are parsed with
        	// the invariant culture, so "0.5" reads the same in every locale.
        	mdl_SoundFX sfx = new mdl_SoundFX(
        		int.Parse(xmlNode.Attributes["id"].Value),
        		xmlNode.Attributes["name"].Value, 
        		(AudioClip)Resources.Load(xmlNode.Attributes["clip"].Value, typeof(AudioClip)),
        		float.Parse(xmlNode.Attributes["d"].Value, CultureInfo.InvariantCulture),
        		float.Parse(xmlNode.Attributes["v"].Value, CultureInfo.InvariantCulture),
        		float.Parse(xmlNode.Attributes["st"].Value, CultureInfo.InvariantCulture));
        	return sfx;
        }

    }
}
