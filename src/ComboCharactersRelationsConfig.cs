/*
 * Records which character types may use each combo; the data is loaded once from XML and then
 * queried by character. Each Relation element adds a combo id or merges into an existing entry
 * with that id, and its children's type attributes add characters without duplicates. GetCombos
 * returns the ids of every combo that lists the character, in the order the combos were first
 * read. It returns an empty array when none match or before Read has run.
 */
using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;

public class ComboCharactersRelationsConfig
{
	private static ComboCharactersRelationsConfig _instance;
	private List<ComboCharactersRelation> _relations;
	private bool _isRead;

	private ComboCharactersRelationsConfig()
	{
		_relations = new List<ComboCharactersRelation>();
	}

	public static ComboCharactersRelationsConfig I
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ComboCharactersRelationsConfig();
			}
			return _instance;
		}
	}

	public string[] GetCombos(CharacterType character)
	{
		List<ComboCharactersRelation> relations = _relations.FindAll(c => c.Has(character));

		List<string> result = new List<string>();

		for (int i = 0; i < relations.Count; i++)
		{
			result.Add(relations[i].ComboId);
		}

		return result.ToArray();
	}

	public void Read(string strXml)
	{
		if (_isRead)
		{
			return;
		}
		_isRead = true;

		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(strXml);

		XmlNodeList nodes = xml.GetElementsByTagName("Relation");

		for (int i = 0; i < nodes.Count; i++)
		{
			ReadRelation(nodes[i]);
		}
	}

	private void ReadRelation(XmlNode relationNode)
	{
		string combo = relationNode.Attributes["combo"].Value;

		// Matching by id lets several Relation elements for the same combo extend one entry.
		ComboCharactersRelation relation = _relations.Find(c => c.ComboId == combo);
		if (relation == null)
		{
			relation = new ComboCharactersRelation(combo);
			_relations.Add(relation);
		}

		XmlNodeList childNodes = relationNode.ChildNodes;

		for (int i = 0; i < childNodes.Count; i++)
		{
			// Every child must have a type attribute naming a CharacterType, or the attribute
			// lookup or Enum.Parse throws.
			relation.Add((CharacterType)System.Enum.Parse(typeof(CharacterType), childNodes[i].Attributes["type"].Value));
		}
	}

	public class ComboCharactersRelation
	{
		public readonly string ComboId;

		private List<CharacterType> _character;

		public ComboCharactersRelation(string comboId)
		{
			ComboId = comboId;
			_character = new List<CharacterType>();
		}

		public void Add(CharacterType character)
		{
			if (_character.Contains(character))
			{
				return;
			}
			_character.Add(character);
		}

		public bool Has(CharacterType character)
		{
			return _character.Contains(character);
		}
	}
}
