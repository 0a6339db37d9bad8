/*
 * Inbox message describing an attack to take revenge for: who attacked and what was stolen. Every
 * field is set once in a constructor and is read-only afterwards.
 */
using System;

namespace com.VelteRel.Games.TribalFight.InBox.Data.Message
{
    public class InBoxMessageRevenge : IInBoxMessage
    {
        public InBoxMessageType Type { get { return InBoxMessageType.Revenge; } }

        public string Id { get; private set; }

        public readonly SCAttacker Attacker;

        public readonly SCStolen Stolen;

        public InBoxMessageRevenge( string id, SCAttacker attacker, SCStolen stolen)
        {
            this.Id = id;
            Attacker = attacker;
            Stolen = stolen;
        }

        /// <summary>
        /// GetMessagesDsr passes the fight id as Id and the attacker's rating as Rank.
        /// </summary>
        public class SCAttacker
        {
            public readonly string Id;
            public readonly string Nickname;
            public readonly CharacterType CharacterType;
            public readonly Int32 Rank;

            public SCAttacker(string id, string nickname, CharacterType characterType, Int32 rank)
            {
                this.Id = id;
                Nickname = nickname;
                CharacterType = characterType;
                Rank = rank;
            }
        }

        public class SCStolen
        {
            public readonly Int32 Silver;

            /// <summary>
            /// Arrives as 1 or 0 from GetMessagesDsr, which maps a has-fragment flag.
            /// </summary>
            public readonly Int32 ScrollFragments;

            public SCStolen(Int32 silver, Int32 scrollFragments)
            {
                Silver = silver;
                ScrollFragments = scrollFragments;
            }
        }
    }
}
