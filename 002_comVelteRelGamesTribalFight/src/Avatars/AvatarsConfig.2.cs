using com.VelteRel.Games.TribalFight.Requirements;
using System.Collections.Generic;
using System.Xml;

namespace com.VelteRel.Games.TribalFight.Avatars
{
    /// <summary>
    /// Avatars keyed by number, loaded from XML. Read merges into the existing data.
    /// </summary>
    public class AvatarsConfig
    {
        static private AvatarsConfig _instance;
        static public AvatarsConfig I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AvatarsConfig();
                }

                return _instance;
            }
        }

        private Dictionary<int, Avatar> _avatars;

        private AvatarsConfig()
        {
            _avatars = new Dictionary<int, Avatar>();
        }

        /// <summary>
        /// Returns null for an unknown number.
        /// </summary>
        public Avatar GetAvatar(int number)
        {
            if (HasAvatar(number))
            {
                return _avatars[number];
            }

            return null;
        }

        public bool HasAvatar(int number)
        {
            return _avatars.ContainsKey(number);
        }

        public void Read(string strXml)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.LoadXml(strXml);

            // Every Avatars element in the document is read. Each child is parsed as an avatar and
            // needs a "number" attribute.
            XmlNodeList nodes = xdoc.GetElementsByTagName("Avatars");
            for (int i = 0; i < nodes.Count; i++)
            {
                ReadAvatars(nodes[i]);
            }
        }

        private void ReadAvatars(XmlNode avatarsNode)
        {
            XmlNodeList childNodes = avatarsNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                ReadAvatar(childNodes[i]);
            }
        }

        private void ReadAvatar(XmlNode avatarNode)
        {
            int number = int.Parse(avatarNode.Attributes["number"].Value);
            // The first avatar with a number wins. A later duplicate is skipped with its bonuses
            // and requirements.
            if (!_avatars.ContainsKey(number))
            {
                _avatars.Add(number, new Avatar(number));
                XmlNodeList childNodes = avatarNode.ChildNodes;
                for (int i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i].Name == "Bonuses")
                    {
                        ReadBonuses(childNodes[i], _avatars[number].Bonuses);
                    }
                    else if (childNodes[i].Name == "Requirements")
                    {
                        ReadRequirements(childNodes[i], _avatars[number].Requirements);
                    }
                }
            }
        }

        private void ReadBonuses(XmlNode bonusesNode, Bonuses.Bonuses bonuses)
        {
            XmlNodeList childNodes = bonusesNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                // float.Parse uses the current culture's number format. Enum.Parse throws on an
                // unknown type name.
                bonuses.Add((Bonuses.BonusType)System.Enum.Parse(typeof(Bonuses.BonusType), childNodes[i].Attributes["type"].Value), float.Parse(childNodes[i].Attributes["value"].Value));
            }
        }

        private void ReadRequirements(XmlNode requirementsNode, Requirements.Requirements requirements)
        {
            XmlNodeList childNodes = requirementsNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                requirements.Add((Requirements.RequirementType)System.Enum.Parse(typeof(Requirements.RequirementType), childNodes[i].Attributes["type"].Value), int.Parse(childNodes[i].Attributes["value"].Value));
            }
        }
    }
}
