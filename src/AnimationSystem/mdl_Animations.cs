/*
 * Groups one character's animations for one action by opponent type, plus one fallback for
 * opponents not listed. The XML constructor turns each child into an mdl_Animation and files it by
 * its opp value. GetAnimation returns the opponent's own entry, or the fallback when there is
 * none.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

namespace AnimationSystem {

	public class mdl_Animations {
	
		public mdl_Animations(){
			opponentTypeAnimation = new Dictionary<CharacterType, mdl_Animation>();
		}
		
		
	    public mdl_Animations(XmlNode xmlNode, CharacterType chrType, AnimationActionType at) {
	        opponentTypeAnimation = new Dictionary<CharacterType, mdl_Animation>();
	        XmlNodeList nodes = xmlNode.ChildNodes;
	        if (nodes.Count > 0) {
	            for (int i = 0; i < nodes.Count; i++) {
	            	try{
					    mdl_Animation a = ParseAnimationModels(nodes[i], chrType, at);
					    // An opp resolving to None becomes the default, and a later one replaces
					    // an earlier. Other types go into the dictionary, where a repeated type
					    // throws and is caught below.
					    if(a.opponentType == CharacterType.None){
					    	defaultAnimation = a;
					    } else {
							opponentTypeAnimation.Add(a.opponentType, a);
						}
	            	}catch(System.Exception ex){
	            		Debug.LogError(ex.StackTrace);
	            	}
	            }
	        }
	    }
	    
	    /// <summary>
	    /// Throws when the opponent type is already present, since it uses Add.
	    /// </summary>
	    public void AddAnimation(CharacterType ct, mdl_Animation animation){
	    	if(opponentTypeAnimation != null){
	    		opponentTypeAnimation.Add(ct, animation);
	    	}
	    }
	    
	    public void AddDefaultAnimation(mdl_Animation dAnim){
	    	defaultAnimation = dAnim;
	    }
	    
	    /// <summary>
	    /// Returns null when there is no match and no default was ever set.
	    /// </summary>
	    public mdl_Animation GetAnimation(CharacterType ct){
	    	if(opponentTypeAnimation.ContainsKey(ct)){
	    		return opponentTypeAnimation[ct];
	    	}
	    	return defaultAnimation;
	    }
	    
	    private Dictionary<CharacterType, mdl_Animation> opponentTypeAnimation;
	    private mdl_Animation defaultAnimation;
	    
	    private mdl_Animation ParseAnimationModels(XmlNode xmlNode, CharacterType chrType, AnimationActionType at)
	    {
	        // Negative opp values become 0 before the cast, so -1 gives (CharacterType)0 while 3
	        // stays 3. asound and afx must hold comma-separated integers, and an empty value makes
	        // int.Parse throw.
	        mdl_Animation m = new mdl_Animation(chrType,
	        	(CharacterType)((int.Parse(xmlNode.Attributes["opp"].Value)) >= 0 ? int.Parse(xmlNode.Attributes["opp"].Value) : 0),
	        	at,
	            xmlNode.Attributes["name"].Value,
	            xmlNode.Attributes["asound"].Value.Split(',').Select(s => 
	                int.Parse(s)
	            ).ToList(),
	            xmlNode.Attributes["afx"].Value.Split(',').Select(s =>
	                int.Parse(s)
	            ).ToList(),
	            float.Parse(xmlNode.Attributes["atime"].Value, CultureInfo.InvariantCulture),
	            float.Parse(xmlNode.Attributes["awtime"].Value, CultureInfo.InvariantCulture),
	            (xmlNode.Attributes["iscdir"].Value == "1") ? true : false,
	            (xmlNode.Attributes["iscdist"].Value == "1") ? true : false,
	            float.Parse(xmlNode.Attributes["adist"].Value, CultureInfo.InvariantCulture),
	            (xmlNode.Attributes["correct"].Value == "1") ? true : false,
	            (xmlNode.Attributes["cblock"].Value == "1") ? true : false,
	            float.Parse(xmlNode.Attributes["shake"].Value, CultureInfo.InvariantCulture),
	            (AnimationActionType)(int.Parse(xmlNode.Attributes["achng"].Value)));
	        return m;
	    }
	}

}
