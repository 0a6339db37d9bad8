using System;
using com.VelteRel.Games.TribalFight.Data.Characters;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// What a fighter brings to a battle: the nickname, the character (with its level, avatar,
    /// aura and items) and the health left, which starts full.
    /// </summary>
    public class FighterData
    {
        public readonly string Nickname;
        public readonly Character Character;

        private Action _onHealth;
        public event Action OnHealth
        {
            add { _onHealth += value; }
            remove { _onHealth -= value; }
        }

        public FighterData(string nickname, Character character)
        {
            Nickname = nickname;
            Character = character;
            HealthMax = character.Health;
            _health = HealthMax;
        }

        public CharacterType CharacterType
        {
            get { return Character.Type; }
        }

        public float HealthMax { get; set; }

        private float _health;

        /// <summary>
        /// Not clamped: damage can take it below zero. Every assignment fires OnHealth.
        /// </summary>
        public float Health
        {
            get { return _health; }
            set
            {
                _health = value;
                if (_onHealth != null)
                {
                    _onHealth();
                }
            }
        }

        public int AvatarId
        {
            get { return Character.AvatarIndex; }
        }

        public int AuraId
        {
            get { return Character.AuraIndex; }
        }

        /// <summary>
        /// The character's current aura, or null when it has none.
        /// </summary>
        public Aura.Aura AuraData
        {
            get { return Character.Auraes != null && Character.Auraes.Count > 0 ? Character.Auraes[AuraId] : null; }
        }

        /// <summary>
        /// Multiplier of the fighter's strikes: 1 plus the character's damage bonus.
        /// </summary>
        public float DamageCoefficient
        {
            get { return 1f + Character.Damage; }
        }

        /// <summary>
        /// Strength used to weigh two fighters: full health times the strike multiplier.
        /// </summary>
        public float Power
        {
            get { return HealthMax * DamageCoefficient; }
        }
    }
}
