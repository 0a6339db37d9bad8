/*
 * Loads avatar definitions from XML into a singleton keyed by character type. Read walks every
 * Avatars element. Each element with a character attribute gets an AvatarsSequence, created the
 * first time that type appears and reused after, so several elements for one type merge into one
 * sequence. Each child of the element becomes an Avatar built from its level attribute, and its
 * Bonuses and Requirements children are parsed into it. The indexer returns null for any type not
 * read yet.
 */
using System;
using com.VelteRel.Debug;
using System.Xml;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Avatars
{
	public partial class AvatarsConfig
	{
		private static AvatarsConfig _instance;
		private Dictionary<CharacterType, AvatarsSequence> _avatars;

		/// <summary>
		/// Created on first access and kept from then on; there is no locking.
		/// </summary>
		public static AvatarsConfig I { get { if (_instance == null){ _instance = new AvatarsConfig(); } return _instance; } }

		private AvatarsConfig()
		{
			_avatars = new Dictionary<CharacterType, AvatarsSequence>();
		}

		/// <summary>
		/// Gives null rather than throwing for a type with no Avatars element read so far.
		/// </summary>
		public AvatarsSequence this[CharacterType characterType]
		{
			get
			{
				if (_avatars.ContainsKey(characterType))
				{
					return _avatars[characterType];
				}

				return null;
			}
		}

		public void Read(string strXml)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With a null XmlResolver, LoadXml does not fetch external DTDs or entities.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(strXml);

			// GetElementsByTagName finds Avatars elements at any depth, in document order.
			XmlNodeList sectorList = xmlDoc.GetElementsByTagName("Avatars");
			for (int i = 0; i < sectorList.Count; i++)
			{
				ReadAvatars(sectorList[i]);
			}
		}

		private void ReadAvatars(XmlNode avatarsNode)
		{
			XmlNodeList avatarList = avatarsNode.ChildNodes;
			// An Avatars element without a "character" attribute holds avatars keyed by "number";
			// otherwise it must name a CharacterType, or the parse throws.
			if (avatarsNode.Attributes["character"] == null)
			{
				ReadNumberedAvatars(avatarsNode);
				return;
			}
			CharacterType type = (CharacterType)Enum.Parse(typeof(CharacterType), avatarsNode.Attributes["character"].Value);

			if (!_avatars.ContainsKey(type))
			{
				_avatars.Add(type, new AvatarsSequence());
			}

			for (int i = 0; i < avatarList.Count; i++)
			{
				ReadAvatar(avatarList[i], _avatars[type]);
			}
		}

		private void ReadAvatar(XmlNode avatarNode, AvatarsSequence sequence)
		{
			// A missing or non-numeric level attribute throws here, and that stops the whole Read.
			int level = int.Parse(avatarNode.Attributes["level"].Value);
			Avatar avatar = new Avatar(level);

			// An avatar whose Number matches one already in the sequence is skipped together with
			// its bonuses and requirements, so the first definition wins.
			if (!sequence.Has(avatar))
			{
				sequence.Add(avatar);
				XmlNodeList properties = avatarNode.ChildNodes;
				for (int i = 0; i < properties.Count; i++)
				{
					// Child elements with any other name are ignored.
					if (properties[i].Name == "Bonuses")
					{
						ReadBonuses(properties[i], avatar.Bonuses);
					}
					
					if (properties[i].Name == "Requirements")
					{
						ReadRequirements(properties[i], avatar.Requirements);
					}
				}
			}
		}

		private void ReadBonuses(XmlNode bonusesNode, Bonuses.Bonuses bonuses)
		{
			DebugManager.Log("Avatars ReadBonuses ");
			XmlNodeList bonusList = bonusesNode.ChildNodes;
			for (int i = 0; i < bonusList.Count; i++)
			{
				// float.Parse uses the invariant culture, so a value such as "1.5" is read the
				// same under every device culture.
				bonuses.Add(
					(BonusType)Enum.Parse(typeof(BonusType), bonusList[i].Attributes["type"].Value),
					float.Parse(bonusList[i].Attributes["value"].Value, System.Globalization.CultureInfo.InvariantCulture));
			}
		}

		private void ReadRequirements(XmlNode requirementsNode, Requirements.Requirements requirements)
		{
			XmlNodeList requirementList = requirementsNode.ChildNodes;
			for (int i = 0; i < requirementList.Count; i++)
			{
				requirements.Add(
					(RequirementType)Enum.Parse(typeof(RequirementType), requirementList[i].Attributes["type"].Value),
					int.Parse(requirementList[i].Attributes["value"].Value));
			}
		}
	}

	public class AvatarsSequence
	{
		private List<Avatar> _avatars;

		public AvatarsSequence()
		{
			_avatars = new List<Avatar>();
		}

		/// <summary>
		/// AddRange does not apply the Number check, so this constructor keeps duplicates.
		/// </summary>
		public AvatarsSequence(params Avatar[] avatars)
		{
			_avatars = new List<Avatar>();
			_avatars.AddRange(avatars);
		}

		public bool Has(Avatar avatar)
		{
			// Matches by Number only, so two distinct Avatar objects with the same Number count as
			// one.
			return _avatars.Find(c => c.Number == avatar.Number) != null;
		}

		internal void Add(Avatar avatar)
		{
			if (!Has(avatar))
			{
				_avatars.Add(avatar);
			}
		}

		public Avatar this[int index]
		{
			// Out-of-range indexes are clamped. With 3 avatars, index -2 gives the first and index
			// 9 gives the last. On an empty sequence the clamp yields 0, and the List indexer
			// throws.
			get { return _avatars[Math.Max(0, Math.Min(index, _avatars.Count - 1))]; }
		}

		public int Count
		{
			get { return _avatars.Count; }
		}
	}

	
}
