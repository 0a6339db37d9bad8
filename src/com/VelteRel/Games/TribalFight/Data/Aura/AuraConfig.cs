/*
 * Parses aura definitions from an XML string into a lazily created shared map from character type
 * to AuraSequence. Read finds every Auras element, and ReadAuras turns its character attribute
 * into a CharacterType and passes each child to ReadAura. ReadAura adds that level to the sequence
 * and then fills its bonuses and requirements. Nothing is cleared between calls, so a second Read
 * adds to what was loaded before.
 */
using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight.Requirements;
using System.Collections.Generic;
using System.Xml;

namespace com.VelteRel.Games.TribalFight.Data.Aura
{
    public class AuraConfig
    {
        static private AuraConfig _instance;
        static public AuraConfig I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AuraConfig();
                }

                return _instance;
            }
        }

        private Dictionary<CharacterType, AuraSequence> _aura;

        private AuraConfig()
        {
            _aura = new Dictionary<CharacterType, AuraSequence>();
        }

        /// <summary>
        /// Returns null for a character that no Auras element named, instead of throwing.
        /// </summary>
        public AuraSequence this[CharacterType characterType]
        {
            get
            {
                if (_aura.ContainsKey(characterType))
                {
                    return _aura[characterType];
                }

                return null;
            }
        }

        public void Read(string strXml)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.LoadXml(strXml);

            // GetElementsByTagName matches Auras elements at any depth in the document, not only
            // directly under the root.
            XmlNodeList auraNodes = xdoc.GetElementsByTagName("Auras");
            for (int i = 0; i < auraNodes.Count; i++)
            {
                ReadAuras(auraNodes[i]);
            }
        }

        private void ReadAuras(XmlNode aurassNode)
        {
            XmlNodeList childNodes = aurassNode.ChildNodes;
            // Enum.Parse here is case-sensitive and throws for a name that is not a CharacterType
            // member.
            CharacterType characterType = (CharacterType)System.Enum.Parse(typeof(CharacterType), aurassNode.Attributes["character"].Value);
            // Several Auras elements for the same character merge into one sequence.
            if (!_aura.ContainsKey(characterType))
            {
                _aura.Add(characterType, new AuraSequence());
            }

            for (var i = 0; i < childNodes.Count; i++)
            {
                ReadAura(childNodes[i], _aura[characterType]);
            }
        }

        private void ReadAura(XmlNode auraNode, AuraSequence sequence)
        {
            // The aura is built first only so its level can be tested; if the sequence already has
            // that level, this element is skipped along with its bonuses and requirements, so the
            // first definition of a level wins.
            Aura aura = new Aura(int.Parse(auraNode.Attributes["level"].Value));
            if (!sequence.Has(aura))
            {
                // Adding before filling works because the list keeps a reference to this same
                // object, so the reads below land in the stored aura.
                sequence.Add(aura);
                XmlNodeList childNodes = auraNode.ChildNodes;
                for (var i = 0; i < childNodes.Count; i++)
                {
                    if (childNodes[i].Name == "Bonuses")
                        ReadBonuses(childNodes[i], aura.Bonuses);
                    if (childNodes[i].Name == "Requirements")
                        ReadRequirements(childNodes[i], aura.Requirements);
                }
            }
        }

        /// <summary>
        /// Each child must carry a type attribute naming a BonusType and a numeric value attribute,
        /// or parsing throws.
        /// </summary>
        private void ReadBonuses(XmlNode bonusesNode, Bonuses.Bonuses bonuses)
        {
            XmlNodeList childNodes = bonusesNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                // float.Parse uses the invariant culture's number format.
                bonuses.Add((BonusType)System.Enum.Parse(typeof(BonusType), childNodes[i].Attributes["type"].Value), float.Parse(childNodes[i].Attributes["value"].Value, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        private void ReadRequirements(XmlNode requirementsNode, Requirements.Requirements requirements)
        {
            XmlNodeList childNodes = requirementsNode.ChildNodes;
            for (var i = 0; i < childNodes.Count; i++)
            {
                // Requirement values are parsed as integers, while the bonus values above are
                // parsed as floats.
                requirements.Add((RequirementType)System.Enum.Parse(typeof(RequirementType), childNodes[i].Attributes["type"].Value), int.Parse(childNodes[i].Attributes["value"].Value));
            }
        }
    }
}
