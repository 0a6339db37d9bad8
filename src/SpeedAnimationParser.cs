/*
 * Reads the Configurations/AnimationSpeed XML into a table that maps each ActionType to
 * per-character speed multipliers. The outer element name and its type attribute come from
 * BasePurchaseXmlReader constants. Each child gives a CharacterType name in value and a float in
 * speed. Each Parse call rebuilds the table and returns it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class SpeedAnimationParser
{
	private static Dictionary<ActionType, Dictionary<CharacterType, float>> corectSpeed = new Dictionary<ActionType, Dictionary<CharacterType, float>>();
	private static XmlDocument animationItemConfig;

	public static Dictionary<ActionType, Dictionary<CharacterType, float>> Parse()
	{
		corectSpeed = new Dictionary<ActionType, Dictionary<CharacterType, float>>();

		animationItemConfig = new XmlDocument();
		animationItemConfig.LoadXml(GetXMLConfig());
		ParseItems();

		return corectSpeed;
	}

	private static string GetXMLConfig()
	{
		// A missing asset makes file.text throw; the catch logs it and returns an empty string.
		// LoadXml then throws XmlException on that empty text.
		try
		{
			TextAsset file = (TextAsset) Resources.Load("Configurations/AnimationSpeed", typeof (TextAsset));
			return file.text;
		}
		catch
		{
			Debug.Log("ERROR LOAD FX XML FILE");
			return string.Empty;
		}			
	}
	
	private static void ParseItems()
	{
		var items = animationItemConfig.GetElementsByTagName(BasePurchaseXmlReader.NODE_NAME_SPEED_CORECT);
		
		for (int i = 0; i < items.Count; i++)
		{
			var charSpeed =
				GetCharSpeed(items[i].ChildNodes);
			// Action types are parsed by name, case-sensitive. A repeated type throws
			// ArgumentException.
			corectSpeed.Add(
				(ActionType)Enum.Parse(typeof(ActionType), items[i].Attributes[BasePurchaseXmlReader.NODE_ATTR_TYPE].Value), charSpeed);
		}
	}

    private static Dictionary<CharacterType, float> GetCharSpeed(XmlNodeList xmlNodeList)
	{
        var _charSpeed = new Dictionary<CharacterType, float>();
		if (xmlNodeList.Count > 0)
		{
			for (var n = 0; n < xmlNodeList.Count; n++)
			{
				var aa = xmlNodeList[n].Attributes;
				var atAtack = aa["value"].Value;
				var speedAnim = aa["speed"].Value;

                // Character names must match CharacterType members exactly. Speeds use '.' as the
                // decimal separator, as in "1.25".
                _charSpeed.Add((CharacterType)Enum.Parse(typeof(CharacterType), atAtack), float.Parse(speedAnim, System.Globalization.CultureInfo.InvariantCulture));
			}
		}

        return _charSpeed;
	}
}
