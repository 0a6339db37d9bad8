/*
 * Holds a default duration for one action plus optional per-character overrides, which
 * GetTimeByCharacter prefers when they are set to a nonzero value.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Actions
{
    public class ActionDuration
    {
        public readonly ActionType Action;
        public readonly float Duration;

        private Dictionary<CharacterType, float> _characters;

        public ActionDuration(ActionType action, float duration)
        {
            Action = action;
            Duration = duration;
            _characters = new Dictionary<CharacterType, float>();
        }

        public void Add(CharacterType character, float time)
        {
            if (!_characters.ContainsKey(character))
                _characters.Add(character, time);
            _characters[character] = time;
        }

        public float GetTimeByCharacter(CharacterType character)
        {
            float time = Duration;
            _characters.TryGetValue(character, out time);
            // TryGetValue writes 0 on a miss, so both a missing character and an override of 0
            // fall back to Duration; with Duration 0.5 either case returns 0.5.
            time = time == 0 ? Duration : time;
            return time;
        }

        public bool Has(CharacterType character)
        {
            return _characters.ContainsKey(character);
        }
    }
}
