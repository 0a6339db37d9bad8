/*
 * Keeps every key sequence parsed from XML in a lazily created singleton and looks sequences up by
 * id or by key prefix. Read turns each "Sequnce" element into a SequenceKeysData, and its child
 * elements become the keys.
 */
using System.Collections.Generic;
using System.Xml;

namespace Talnorio
{
	public class SequenceKeysConfig
	{
		private static SequenceKeysConfig _instance;

		private List<SequenceKeysData> _sequence;

		private bool _isRead;

		public static SequenceKeysConfig I
		{
			get
			{
				if (SequenceKeysConfig._instance == null)
				{
					SequenceKeysConfig._instance = new SequenceKeysConfig();
				}
				return SequenceKeysConfig._instance;
			}
		}

		private SequenceKeysConfig()
		{
            this._sequence = new List<SequenceKeysData>();
        }

		public SequenceKeysData GetSequence(string sequenceId)
		{
			// Returns the first sequence with this id, or null.
			return this._sequence.Find((SequenceKeysData c) => c.Id == sequenceId);
		}

		public SequenceKeysData[] GetSequence(int indexEnd, params string[] keys)
		{
			// Returns every sequence whose keys 0 to indexEnd equal the given ones; see
			// SequenceKeysData.HasKeys.
			return this._sequence.FindAll((SequenceKeysData c) => c.HasKeys(indexEnd, keys)).ToArray();
		}

		public void Read(string strXml)
		{
			if (!this._isRead)
			{
				// The flag is set before parsing, so every later Read call is ignored, even one
				// after a parse that threw.
				this._isRead = true;
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched.
				doc.XmlResolver = null;
                doc.LoadXml(strXml);
                XmlNodeList elementsByTagName = doc.GetElementsByTagName("Sequnce");
				for (int i = 0; i < elementsByTagName.Count; i++)
				{
                    this.ReadSequnce(elementsByTagName[i]);
				}
			}
		}

		private void ReadSequnce(XmlNode sequenceNode)
		{
			XmlNodeList childNodes = sequenceNode.ChildNodes;
			List<SequenceKeysData.SequenceKey> list = new List<SequenceKeysData.SequenceKey>();
			for (int i = 0; i < childNodes.Count; i++)
			{
				XmlAttributeCollection attributes = childNodes[i].Attributes;
				// IsLast is judged by position among all child nodes, so a key is marked last only
				// when it is the final child node of the sequence.
				bool isLast = i == childNodes.Count - 1;
				if (attributes != null)
				{
					// Each key element needs value, command and commandFail attributes, and each
					// sequence needs an id. Otherwise reading .Value throws
					// NullReferenceException.
					list.Add(new SequenceKeysData.SequenceKey(attributes["value"].Value, attributes["command"].Value, attributes["commandFail"].Value, isLast));
				}
			}
			string id = sequenceNode.Attributes["id"].Value;
			SequenceKeysData item = new SequenceKeysData(id, list.ToArray());
            this._sequence.Add(item);
		}
	}
}
