/*
 * Holds the game's single roster of characters, loaded from XML, along with the selected
 * character, which is saved and restored through SaveManager. Read adds each listed character
 * once, relays each character's level change through OnChangedLevel, and then restores the last
 * selection, defaulting to TigerBlue. Team is its own enumerator, so all enumerations share one
 * index.
 */
using System;
using com.VelteRel.Debug;
using System.Collections;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Saver;
using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;

namespace com.VelteRel.Games.TribalFight.Data
{
	public class Team : IEnumerable, IEnumerator
	{
		private static Team _i;

		private List<Character> _characters;

		private Action _onChangedLevel;

		/// <summary>
		/// -1 means before the first character, and MoveNext and Reset keep the index within
		/// -1..Count-1.
		/// </summary>
		private int _index = -1;

		public static Team I
		{
			get
			{
				if (Team._i == null)
				{
					Team._i = new Team();
				}
				return Team._i;
			}
		}

		public Character CurrentCharacter
		{
			get;
			private set;
		}

		public Character this [CharacterType character]
		{
			get
			{
				// Returns null when no character of that type has been read.
				return this._characters.Find((Character c) => c.Type == character);
			}
		}

		public event Action OnChangedLevel
		{
			add
			{
				this._onChangedLevel = (Action)Delegate.Combine(this._onChangedLevel, value);
			}
			remove
			{
				this._onChangedLevel = (Action)Delegate.Remove(this._onChangedLevel, value);
			}
		}

		public object Current
		{
			get
			{
				return this._characters[this._index];
			}
		}

		private Team()
		{
			DebugManager.Log("Init Team");
			this._characters = new List<Character>();
		}

		public Character GetCrewman(CharacterType character)
		{
			return this._characters.Find((Character c) => c.Type == character);
		}

		public void SetCurrentCharacter(CharacterType character)
		{
			DebugManager.Log("Team SetCurrentCharacter character = "+character);
			this.CurrentCharacter = this[character];
			DebugManager.Log("Team SetCurrentCharacter CurrentCharacter = "+this.CurrentCharacter.Type);
			// Saves the type name, which Load parses back on the next Read.
			SaveManager.I.SetString(SaveKey.TeamLastSelectCharacter.ToString(), character.ToString());
		}

		private void Load()
		{
			string @string = SaveManager.I.GetString(SaveKey.TeamLastSelectCharacter.ToString(), CharacterType.TigerBlue.ToString());
			DebugManager.Log("Team Load typeStr = "+@string);
			this.CurrentCharacter = this[(CharacterType)Enum.Parse(typeof(CharacterType), @string)];
		}

		public IEnumerator GetEnumerator()
		{
			// Because the index is shared, resetting here restarts any enumeration already in
			// progress.
			this.Reset();
			return this;
		}

		public bool MoveNext()
		{
			bool result;
			// At the last element the index is reset before false is returned, so the next foreach
			// starts fresh. An empty list returns false at once, because -1 equals Count - 1.
			if (this._index == this._characters.Count - 1)
			{
				this.Reset();
				result = false;
			}
			else
			{
				this._index++;
				result = true;
			}
			return result;
		}

		public void Reset()
		{
			this._index = -1;
		}

		public void Read(string strXml)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(strXml);
			// Only the first characters element is read, and each of its children becomes one
			// character.
			XmlNodeList childNodes = xmlDocument.GetElementsByTagName("characters").Item(0).ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				this.ReadCharacter(childNodes.Item(i));
			}
			this.Load();
		}

		private void ReadCharacter(XmlNode characterNode)
		{
			// A missing attribute, or a value that Enum.Parse or bool.Parse cannot read, throws
			// and stops the rest of the list.
			CharacterType cType = (CharacterType)Enum.Parse(typeof(CharacterType), characterNode.Attributes["type"].Value);
			CharacterSpeedType speed = (CharacterSpeedType)Enum.Parse(typeof(CharacterSpeedType), characterNode.Attributes["speed"].Value);
			// A type already present is skipped, so for duplicates the first entry wins and a
			// second Read adds no copies.
			if (this[cType] == null)
			{
				Character character = new Character(cType, bool.Parse(characterNode.Attributes["locked"].Value), bool.Parse(characterNode.Attributes["available"].Value), bool.Parse(characterNode.Attributes["canUseItems"].Value), bool.Parse(characterNode.Attributes["canUseAvatar"].Value), bool.Parse(characterNode.Attributes["canUseAura"].Value), speed);
				this._characters.Add(character);
				character.OnLevel += new Action(this.OnLevelHandler);
			}
		}

		private void OnLevelHandler()
		{
			if (this._onChangedLevel != null)
			{
				this._onChangedLevel();
			}
		}
	}
}
