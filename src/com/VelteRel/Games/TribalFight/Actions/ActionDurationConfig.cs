/*
 * Loads action durations from XML into a lazily created shared instance and answers lookups by
 * action and character. Read appends one ActionDuration per Duration element and fills its
 * character overrides from the element's child elements. GetDuration finds the first entry for the
 * action and leaves the per-character fallback to that entry, returning 0 when the action was
 * never loaded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace com.VelteRel.Games.TribalFight.Actions
{
    public class ActionDurationConfig
    {
        //States for hardcode duration
        private const float COMBO_END_DURATION = 0.5f;
        private const float HIT_DURATION = 0.5f;
        private const float BASIC_DURATION = 0.5f;
        private const float LONG_DURATION = 1f;
        private const float FREEZ_DURATION = 1f;
        private const float MOVE_DURATION = 0.1f;

        private static ActionDurationConfig _instance;

        public static ActionDurationConfig I
        {
            get
            {
                // Created on first access, after which every caller shares the same list, so
                // durations read once are seen everywhere.
                if (_instance == null)
                    _instance = new ActionDurationConfig();
                return _instance;
            }
        }

        private List<ActionDuration> _durations;

        private ActionDurationConfig()
        {
            _durations = new List<ActionDuration>();
        }

        /// <summary>
        /// Getting float value of action by ActionType and CharacterType;
        /// </summary>
        /// <param name="action"></param>
        /// <param name="character"></param>
        /// <returns></returns>
        public float GetDuration(ActionType action, CharacterType character)
        {
            //Find item by action type;
            var currentAction = _durations.Find(c => c.Action == action);
            // An action absent from the config yields 0 rather than one of the duration constants.
            if (currentAction == null)
                return 0;

            //Return result value;
            return currentAction.GetTimeByCharacter(character);
        }

        /// <summary>
        /// Has action on config
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool Has(ActionType action)
        {
            return _durations.Find(c => c.Action == action) != null;
        }

        public void Read(string strXml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(strXml);

            //Load durations
            XmlNodeList durationNodeList = document.GetElementsByTagName("Duration");

            for (int i = 0; i < durationNodeList.Count; i++)
            {
                // Enum.Parse throws on a name that is not in ActionType, and a missing action or
                // time attribute throws when Value is read, so malformed input stops the read.
                ActionType action = (ActionType)Enum.Parse(typeof(ActionType), durationNodeList[i].Attributes["action"].Value);
                // Invariant culture makes a time like 0.5 parse the same way on every locale.
                ActionDuration duration = new ActionDuration(action, (float)Convert.ToDouble(durationNodeList[i].Attributes["time"].Value, CultureInfo.InvariantCulture));

                // The entry is stored before its overrides are parsed, so a failure in a child
                // element leaves it in the list with only some overrides. Calling Read again
                // appends duplicates, and lookups keep using the first match.
                _durations.Add(duration);

                //Load value;
                XmlNodeList characterList = durationNodeList[i].ChildNodes;
                // Only child elements are character overrides; comments inside a Duration element
                // are skipped.
                for (int j = 0; j < characterList.Count; j++)
                {
                    if (characterList[j].NodeType != XmlNodeType.Element) continue;
                    CharacterType character = (CharacterType)Enum.Parse(typeof(CharacterType), characterList[j].Attributes["value"].Value);
                    duration.Add(character, float.Parse(characterList[j].Attributes["time"].Value, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
