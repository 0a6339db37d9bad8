/*
 * Serializable record linking a language to its client system languages, an XML name, an art atlas
 * and fonts.
 */
using System;
using UnityEngine;

[Serializable]
public class LangNode
{
		public LanguageName language;
		public SystemLanguage[] clientLang;
		public string xmlName;
		public UIAtlas artAtlas;
		public UIFont mainFont;
		public UIFont specialFont;
		public UnityEngine.Font trueTypeFont;
		
}
