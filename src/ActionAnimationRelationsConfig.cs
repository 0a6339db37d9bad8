/*
 * Holds a lazily created, shared table that maps each fighter ActionType to the animation to play.
 * The table is built once by Read and queried through GetAnimation. Read walks the Relations
 * elements, and for each one typed Base, every child creates or extends one relation keyed by its
 * action. An optional animation attribute adds a default (None) dependence, and nested groups add
 * character, opponent or combo entries. GetAnimation tries a caller's CheckDependence predicate
 * first, then the default, and gives idle when neither exists.
 */
using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;

public class ActionAnimationRelationsConfig
{
	private static ActionAnimationRelationsConfig _instance;
	/// <summary>
	/// Holds one entry per action, because ReadBaseRelation merges repeated elements for an action
	/// into its existing entry.
	/// </summary>
	private List<ActionAnimationRelation> _relations;
	/// <summary>
	/// Set on the first Read call, so later calls are ignored even when they pass different XML.
	/// </summary>
	private bool _isRead;

	private ActionAnimationRelationsConfig()
	{
		_relations = new List<ActionAnimationRelation>();
	}

	public static ActionAnimationRelationsConfig I
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ActionAnimationRelationsConfig();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Finds the first relation for the action, whatever its RelationType, and returns the first
	/// dependence the predicate accepts; otherwise it returns the first None dependence. For
	/// example, with a default X and a Character entry Y, a predicate matching that character gives
	/// Y, and any other predicate gives X.
	/// </summary>
	public AnimationActionType GetAnimation(ActionType action, CheckDependence check = null)
	{
		ActionAnimationRelation relation = _relations.Find(c => c.Action == action);
		if (relation == null)
		{
			return AnimationActionType.idle;
		}

		ActionAnimationRelation.Dependence dependence = null;

		if (check != null)
		{
			dependence = relation.GetDependence(check);
			if (dependence != null)
			{
				return dependence.Animation;
			}
		}

		// The caller's predicate is replaced here, so the fallback search accepts only the
		// dependences built from a plain animation attribute.
		check = delegate(ActionAnimationRelation.Dependence d)
		{
			return d.Type == ActionAnimationRelation.DependenceType.None;
		};

		dependence = relation.GetDependence(check);
		if (dependence == null)
		{
			// Reached when the relation has only specific dependences and none of them matched.
			return AnimationActionType.idle;
		}
		return dependence.Animation;
	}

	public void Read(string strXml)
	{
		if (_isRead)
		{
			return;
		}

		// Set before parsing, so if LoadXml throws on malformed text, later Read calls still
		// return at once.
		_isRead = true;

		XmlDocument xml = new XmlDocument();
		// A null resolver keeps the parser from loading external resources that the XML refers to.
		xml.XmlResolver = null;
		xml.LoadXml(strXml);

		XmlNodeList nodes = xml.GetElementsByTagName("Relations");

		for (int i = 0; i < nodes.Count; i++)
		{
			ReadRelations(nodes[i]);
		}
	}

	private void ReadRelations(XmlNode relationsNode)
	{
		// Enum.Parse is case-sensitive and throws on an unknown name; a missing type attribute
		// fails on .Value.
		ActionAnimationRelation.RelationType type =
			(ActionAnimationRelation.RelationType) System.Enum.Parse(typeof (ActionAnimationRelation.RelationType),
			                                                         relationsNode.Attributes["type"].Value);
		XmlNodeList childNodes = relationsNode.ChildNodes;
		
		// Only Base groups are loaded; a Combo group is parsed for its type and then skipped.
		if (type == ActionAnimationRelation.RelationType.Base)
		{
			for (int i = 0; i < childNodes.Count; i++)
			{
				ReadBaseRelation(childNodes[i]);
			}
		}
	}

	private void ReadBaseRelation(XmlNode relationNode)
	{
		ActionType action = (ActionType) System.Enum.Parse(typeof (ActionType), relationNode.Attributes["action"].Value);

		// Because the lookup uses both the Base type and the action, a second element for the same
		// action appends to the same relation.
		ActionAnimationRelation relation = _relations.Find(c => c.Type == ActionAnimationRelation.RelationType.Base && c.Action == action);

		if (relation == null)
		{
			relation = new ActionAnimationRelation(ActionAnimationRelation.RelationType.Base, action);
			_relations.Add(relation);
		}

		// Without this attribute the relation has no default, and GetAnimation returns idle unless
		// a specific dependence matches.
		if (relationNode.Attributes["animation"] != null)
		{
			AnimationActionType animation =
				(AnimationActionType) System.Enum.Parse(typeof (AnimationActionType), relationNode.Attributes["animation"].Value);

			relation.AddDependence(new ActionAnimationRelation.Dependence(ActionAnimationRelation.DependenceType.None, animation));
		}

		XmlNodeList childNodes = relationNode.ChildNodes;

		for (int i = 0; i < childNodes.Count; i++)
		{
			ReadDependences(childNodes[i], relation);
		}
	}

	/// <summary>
	/// Reads the group type once and parses every child with the matching reader. Children of a
	/// None-typed group match no branch and are skipped.
	/// </summary>
	private void ReadDependences(XmlNode dependencseNode, ActionAnimationRelation relation)
	{
		ActionAnimationRelation.DependenceType dependenceType =
			(ActionAnimationRelation.DependenceType) System.Enum.Parse(typeof (ActionAnimationRelation.DependenceType),
			                                                           dependencseNode.Attributes["type"].Value);
		XmlNodeList childNodes = dependencseNode.ChildNodes;

		for (int i = 0; i < childNodes.Count; i++)
		{
			if (dependenceType == ActionAnimationRelation.DependenceType.Opponent)
			{
				ReadDependenceFromOpponnet(childNodes[i], relation);
			}
			if (dependenceType == ActionAnimationRelation.DependenceType.Character)
			{
				ReadDependenceFromCharacter(childNodes[i], relation);
			}
			if (dependenceType == ActionAnimationRelation.DependenceType.Combo)
			{
				ReadDependenceFromCombo(childNodes[i], relation);
			}
		}
	}

	/// <summary>
	/// Each child needs animation and opponent attributes. Entries are appended in XML order, and
	/// that order decides which match GetDependence returns first.
	/// </summary>
	private void ReadDependenceFromOpponnet(XmlNode dependenceNode, ActionAnimationRelation relation)
	{
		AnimationActionType animation =
			(AnimationActionType) System.Enum.Parse(typeof (AnimationActionType), dependenceNode.Attributes["animation"].Value);

		CharacterType opponent =
			(CharacterType) System.Enum.Parse(typeof (CharacterType), dependenceNode.Attributes["opponent"].Value);

		relation.AddDependence(new ActionAnimationRelation.DependenceFromOpponent(opponent, animation));
	}

	private void ReadDependenceFromCharacter(XmlNode dependenceNode, ActionAnimationRelation relation)
	{
		AnimationActionType animation =
			(AnimationActionType) System.Enum.Parse(typeof (AnimationActionType), dependenceNode.Attributes["animation"].Value);

		CharacterType character =
			(CharacterType) System.Enum.Parse(typeof (CharacterType), dependenceNode.Attributes["character"].Value);

		relation.AddDependence(new ActionAnimationRelation.DependenceFromCharacter(character, animation));
	}

	/// <summary>
	/// Expects three levels. The group carries comboId, each child carries a numeric value giving a
	/// position, and each grandchild pairs a character with an animation. For example, a position
	/// of 2 with two grandchildren adds two entries that share the comboId and index 2.
	/// </summary>
	private void ReadDependenceFromCombo(XmlNode dependenceNode, ActionAnimationRelation relation)
	{
		string comboId = dependenceNode.Attributes["comboId"].Value;

		XmlNodeList childNodes = dependenceNode.ChildNodes;
		
		for (int j = 0; j < childNodes.Count; j++)
		{
			XmlNode comboNode = childNodes[j];

			// Convert.ToInt32 throws a FormatException when the text is not numeric.
			int comboElementIndex = System.Convert.ToInt32(comboNode.Attributes["value"].Value);

			XmlNodeList elementNodes = comboNode.ChildNodes;

			for (int i = 0; i < elementNodes.Count; i++)
			{
				CharacterType character = (CharacterType)System.Enum.Parse(typeof(CharacterType), elementNodes[i].Attributes["value"].Value);

				AnimationActionType animation = (AnimationActionType)System.Enum.Parse(typeof(AnimationActionType), elementNodes[i].Attributes["animation"].Value);

				relation.AddDependence(new ActionAnimationRelation.DependenceFromCombo(comboId, comboElementIndex, character, animation));
			}
		}
	}

	public class ActionAnimationRelation
	{
		public readonly RelationType Type;
		public readonly ActionType Action;

		private List<Dependence> _dependences;

		public ActionAnimationRelation(RelationType type, ActionType action)
		{
			Type = type;
			Action = action;
			_dependences = new List<Dependence>();
		}

		/// <summary>
		/// Ignores null but does not filter duplicates, so GetDependence returns the earlier of two
		/// equal entries.
		/// </summary>
		public void AddDependence(Dependence dependence)
		{
			if (dependence == null)
			{
				return;
			}

			_dependences.Add(dependence);
		}

		public bool HasDependence(DependenceType dependenceType)
		{
			return _dependences.Find(c => c.Type == dependenceType) != null;
		}

		/// <summary>
		/// Scans in insertion order and returns null when the predicate is null or nothing matches.
		/// </summary>
		public Dependence GetDependence(CheckDependence check)
		{
			if (check == null)
			{
				return null;
			}

			foreach (Dependence dependence in _dependences)
			{
				if (check(dependence))
				{
					return dependence;
				}
			}

			return null;
		}

		public enum RelationType
		{
			Base,
			Combo
		}

		public class Dependence
		{
			public readonly DependenceType Type;
			public readonly AnimationActionType Animation;

			public Dependence(DependenceType type, AnimationActionType animation)
			{
				Type = type;
				Animation = animation;
			}
		}

		/// <summary>
		/// GetDependence passes the base type, so a predicate must cast to this class to read
		/// Opponent.
		/// </summary>
		public class DependenceFromOpponent : Dependence
		{
			public readonly CharacterType Opponent;
			public readonly AnimationActionType Animation;

			public DependenceFromOpponent(CharacterType opponent, AnimationActionType animation)
				: base(DependenceType.Opponent, animation)
			{
				Opponent = opponent;
			}
		}

		public class DependenceFromCharacter : Dependence
		{
			public readonly CharacterType Character;
			public readonly AnimationActionType Animation;

			public DependenceFromCharacter(CharacterType character, AnimationActionType animation)
				: base(DependenceType.Character, animation)
			{
				Character = character;
			}
		}

		/// <summary>
		/// Several entries may share the same combo id and index while differing by character.
		/// </summary>
		public class DependenceFromCombo : Dependence
		{
			public readonly string ComboId;
			public readonly int ComboElementIndex;
			public readonly CharacterType Character;
			public readonly AnimationActionType Animation;

			public DependenceFromCombo(string comboId, int comboElementIndex, CharacterType character, AnimationActionType animation)
				: base(DependenceType.Combo, animation)
			{
				ComboId = comboId;
				ComboElementIndex = comboElementIndex;
				Character = character;
			}
		}

		public enum DependenceType
		{
			None,
			Character,
			Opponent,
			Combo
		}
	}

	/// <summary>
	/// Called once for each dependence of a relation, in order; returning true selects that
	/// dependence.
	/// </summary>
	public delegate bool CheckDependence(ActionAnimationRelation.Dependence dependence);
}
