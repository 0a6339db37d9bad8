/*
 * Turns animation XML text into a dictionary keyed by character type and then by action type.
 * Parse resets the shared static fields and loads the document. ParseItems then hands each
 * "charachter" element to AddAnimationItems, which builds one mdl_Animations per child. Calls to
 * Parse must not overlap, because every call writes the same static fields.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

namespace AnimationSystem
{
	public static class AnimationParser
	{
		private static Dictionary<CharacterType, Dictionary<AnimationActionType, mdl_Animations>> gameAnimationData;
		private static XmlDocument animationItemConfig;
		
        private static List<CharacterType> ignote_char_type = new List<CharacterType> {
			CharacterType.None, CharacterType.TigerBlue
        };
        
        public static Dictionary<CharacterType, Dictionary<AnimationActionType, mdl_Animations>> Parse(string XmlConfig)
        {
        	gameAnimationData = new Dictionary<CharacterType, Dictionary<AnimationActionType, mdl_Animations>>();
			animationItemConfig = new XmlDocument();
			// With no resolver, external entities and DTDs named in the text are not fetched.
			animationItemConfig.XmlResolver = null;
            animationItemConfig.LoadXml(XmlConfig);
            ParseItems();
            return gameAnimationData;
        }

        private static void ParseItems()
        {
            XmlNodeList fxItemNodeList = animationItemConfig.GetElementsByTagName("charachter");
            for (int i = 0; i < fxItemNodeList.Count; i++)
            {
                AddAnimationItems(fxItemNodeList[i]);
            }
        }

        private static void AddAnimationItems(XmlNode xmlNode)
        {
            // ct is read as an integer and cast. A missing attribute or non-numeric text throws
            // here uncaught and aborts the whole Parse.
            CharacterType ct = (CharacterType) (int.Parse(xmlNode.Attributes["ct"].Value.ToString()));
            XmlNodeList nodes = xmlNode.ChildNodes;
            Dictionary<AnimationActionType, mdl_Animations> d = new Dictionary<AnimationActionType, mdl_Animations>();
            if (nodes.Count > 0) {
                for (int i = 0; i < nodes.Count; i++) {
                	// A failing child is logged and skipped while the rest continue. Causes
                	// include a repeated at value making Add throw, or a comment node whose
                	// Attributes is null.
                	try{
	                	AnimationActionType aType = (AnimationActionType)(int.Parse(nodes[i].Attributes["at"].Value));
	                    mdl_Animations a = new mdl_Animations(nodes[i], ct, aType);
	                    d.Add(aType, a);
                	}catch(System.Exception ex){
                		Debug.LogError(ex.StackTrace);
                	}
                }
            }
            // A repeated ct throws here, because Add rejects duplicate keys.
            gameAnimationData.Add(ct, d);
        }
	}
}
