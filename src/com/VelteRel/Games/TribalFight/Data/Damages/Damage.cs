/*
 * A damage value with optional per-character overrides. Get returns the override added for a
 * character, or the default Value when none exists.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Data.Damages
{   
    public class Damage
    {
        public readonly DamageType Type;
        public readonly float Value;
        private readonly Dictionary<CharacterType, float> _characters;


        public Damage(DamageType type, float value)
        {
            this.Type = type;
            this.Value = value;
            this._characters = new Dictionary<CharacterType, float>();                       
        }

        /// <summary>
        /// Adds or replaces the override, so the last value given for a character wins.
        /// </summary>
        public void Add(CharacterType character, float damege)
        {
            if(!this._characters.ContainsKey(character))
                this._characters.Add(character, damege);
            this._characters[character] = damege;
        }

        public float Get(CharacterType character)
        {            
            if (this._characters.ContainsKey(character))
                return this._characters[character];
            return this.Value;
        }
    }
}
