/*
 * A lazily created singleton that parses damage values from XML and answers damage lookups. Read
 * fills one list with DamageBase entries keyed by action and DamageCombo entries keyed by combo id
 * and element index, each with optional per-character overrides. The GetDamage overloads scan that
 * list in insertion order and return 0 when nothing matches. Read can run more than once: entries
 * already present are kept and later repeats are ignored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using com.VelteRel.Debug;

namespace com.VelteRel.Games.TribalFight.Data.Damages
{
    public class DamagesConfig
    {
        public const float MUL_DAMAGE = 0.25f;
        public const float DAMAGE = 2f;
        public const float DAMAGE_FIREBALL = 120f;
        public const float DAMAGE_STRONG_IMPACT = 80f;

        /// <summary>
        /// Predicate for the first GetDamage overload. It receives the requested type together with
        /// each candidate entry.
        /// </summary>
        public delegate bool CheckDamage(DamageType type, Damage damage);

        private List<Damage> _damages;                        

        private static DamagesConfig _instance = null;
        public static DamagesConfig I
        {
            get
            {
                if (_instance == null)
                    _instance = new DamagesConfig();
                return _instance;
            }
        }

        private DamagesConfig()
        {
            _damages = new List<Damage>();
        }                

        /// <summary>
        /// Returns the default Value of the first entry the predicate accepts, ignoring
        /// per-character overrides. A null predicate gives 0.
        /// </summary>
        public float GetDamage(DamageType type, CheckDamage check)
        {
            if (check == null)
                return 0f;
            foreach (Damage damage in this._damages)
                if (check(type, damage))
                    return damage.Value;            
            return 0f;
        }

        /// <summary>
        /// Finds the first Base entry for the action. It returns that entry's override for the
        /// character, or the entry's default value when no override exists. The default
        /// CharacterType.None gets an override only if the XML lists None.
        /// </summary>
        public float GetDamage(ActionType action, CharacterType character = CharacterType.None)
        {            
            foreach (Damage damage in this._damages)
            {
                if (damage.Type != DamageType.Base)
                    continue;
                if (((DamageBase)damage).Impact == action)
                    return damage.Get(character);
            }            
            return 0f;
        }

        /// <summary>
        /// Same lookup for combo entries, which must match both the id and the element index.
        /// </summary>
        public float GetDamage(string comboId, int comboElementIndex, CharacterType character = CharacterType.None)
        {
            foreach (Damage damage in this._damages)
            {
                if (damage.Type != DamageType.Combo)
                    continue;
                if (((DamageCombo)damage).ComboId == comboId
                    && ((DamageCombo)damage).ComboElementIndex == comboElementIndex)
                    return damage.Get(character);
            }            
            return 0f;
        }

        /// <summary>
        /// Expects Damages elements with a type attribute naming a DamageType; types other than
        /// Base and Combo are parsed but ignored. An unknown name or a missing attribute throws,
        /// which stops reading part way, and entries added before that point stay in the list.
        /// </summary>
        public void Read(string strXml)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external references in the document are not fetched.
            document.XmlResolver = null;
            document.LoadXml(strXml);
            //Damages
            XmlNodeList damages = document.GetElementsByTagName("Damages");
            for (int i = 0; i < damages.Count; i++)
            {
                DamageType type = (DamageType)Enum.Parse(typeof(DamageType), damages[i].Attributes["type"].Value);
                if (type == DamageType.Base)
                    this.ReadDamageBase(damages[i]);
                if (type == DamageType.Combo)
                    this.ReadDamageCombo(damages[i]);
            }
        }

        /// <summary>
        /// Each child node is one damage entry with action and value attributes, and its own
        /// children give per-character overrides by type and value. Values parse with the invariant
        /// culture, so "1.5" reads the same on every locale.
        /// </summary>
        private void ReadDamageBase(XmlNode damagesNode)
        {
            //Damage
            XmlNodeList damageNodes = damagesNode.ChildNodes;            
            for (int i = 0; i < damageNodes.Count; i++)
            {
                ActionType action = (ActionType)Enum.Parse(typeof(ActionType), damageNodes[i].Attributes["action"].Value);
                Damage damage = this._damages.Find((c) => { return (c.Type == DamageType.Base && ((DamageBase)c).Impact == action); });
                // The first definition of an action wins. A repeat, in this Read or a later one,
                // is skipped together with its overrides.
                if (damage != null)
                    continue;
                damage = new DamageBase(action, ((float)Convert.ToDouble(damageNodes[i].Attributes["value"].Value, CultureInfo.InvariantCulture)));
                _damages.Add(damage);
                //Damage->Character
                XmlNodeList characterNodes = damageNodes[i].ChildNodes;
                for (int j = 0; j < characterNodes.Count; j++)
                    damage.Add((CharacterType)Enum.Parse(typeof(CharacterType), characterNodes[j].Attributes["type"].Value),
                        ((float)Convert.ToDouble(characterNodes[j].Attributes["value"].Value, CultureInfo.InvariantCulture)));
            }
        }

        private void ReadDamageCombo(XmlNode damagesNode)
        {
            // The combo id comes from the Damages element itself. Each child supplies a
            // comboElementIndex, a value and optional character overrides.
            string comboId = damagesNode.Attributes["comboId"].Value;
            DebugManager.Log("comboId = " + comboId);
            //Damage
            XmlNodeList damageNodes = damagesNode.ChildNodes;
            for (int i = 0; i < damageNodes.Count; i++)
            {
                int comboElementIndex = Convert.ToInt32(damageNodes[i].Attributes["comboElementIndex"].Value);
                DebugManager.Log("comboElementIndex = " + comboElementIndex);
                Damage damage = this._damages.Find((c) => { return (c.Type == DamageType.Combo 
                     && ((DamageCombo)c).ComboId == comboId
                    && ((DamageCombo)c).ComboElementIndex == comboElementIndex); });
                DebugManager.Log("damage = " + damage);
                // As with base entries, the first definition of an id and index pair is kept and
                // repeats are skipped.
                if (damage != null)
                    continue;                
                damage = new DamageCombo(comboId, comboElementIndex, ((float)Convert.ToDouble(damageNodes[i].Attributes["value"].Value, CultureInfo.InvariantCulture)));
                _damages.Add(damage);
                //Damage->Character
                XmlNodeList characterNodes = damageNodes[i].ChildNodes;
                for (int j = 0; j < characterNodes.Count; j++)
                    damage.Add((CharacterType)Enum.Parse(typeof(CharacterType), characterNodes[j].Attributes["type"].Value),
                        ((float)Convert.ToDouble(characterNodes[j].Attributes["value"].Value, CultureInfo.InvariantCulture)));
            }
        }
        
    }
}
