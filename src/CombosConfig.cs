using System.Collections.Generic;
using System.Xml;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Combos read from Configurations/Combos: each "Combo" element has an id and the id of its key
/// sequence (sequenceKeys); each child is one element of the combo, with its 1-based index and
/// the ActionType it plays.
/// </summary>
public class CombosConfig
{
	private static CombosConfig _instance;
	private List<ComboData> _combos;
	private bool _isRead;

	private CombosConfig()
	{
		_combos = new List<ComboData>();
	}

	public static CombosConfig I
	{
		get
		{
			if (_instance == null)
			{
				_instance = new CombosConfig();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The combos with these ids, in the order asked; unknown ids are left out.
	/// </summary>
	public ComboData[] GetByComboId(params string[] ids)
	{
		List<ComboData> result = new List<ComboData>();

		for (int i = 0; i < ids.Length; i++)
		{
			ComboData combo = _combos.Find(c => c.Id == ids[i]);
			if (combo != null)
			{
				result.Add(combo);
			}
		}

		return result.ToArray();
	}

	/// <summary>
	/// Reads only once, like the other configurations.
	/// </summary>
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

		XmlNodeList nodes = xml.GetElementsByTagName("Combo");

		for (int i = 0; i < nodes.Count; i++)
		{
			string id = nodes[i].Attributes["id"].Value;
			ComboData combo = new ComboData(id, nodes[i].Attributes["sequenceKeys"].Value);
			XmlNodeList elements = nodes[i].ChildNodes;

			for (int j = 0; j < elements.Count; j++)
			{
				combo.Add(new ComboElement(id, int.Parse(elements[j].Attributes["index"].Value),
					(ActionType)System.Enum.Parse(typeof(ActionType), elements[j].Attributes["action"].Value)));
			}
			_combos.Add(combo);
		}
	}
}
