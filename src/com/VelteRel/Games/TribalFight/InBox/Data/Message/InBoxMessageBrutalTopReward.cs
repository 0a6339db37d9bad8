/*
 * An inbox message of the BrutalTopReward type that ties a character type to an SbChallange. All
 * fields are set once in the constructors and never change.
 */
using System;
using com.VelteRel.Games.TribalFight.Items.Data;

namespace com.VelteRel.Games.TribalFight.InBox.Data.Message
{
    public class InBoxMessageBrutalTopReward : IInBoxMessage
    {
        public readonly CharacterType Character;
        public readonly SbChallange Challange;

        public InBoxMessageType Type { get { return InBoxMessageType.BrutalTopReward; } }
        public string Id { get; private set; }

        public InBoxMessageBrutalTopReward(string id, CharacterType character, SbChallange challange)
        {
            Id = id;

            Character = character;
            Challange = challange;
        }

        /// <summary>
        /// Immutable holder of the challenge's ready flag, time and cost, stored exactly as passed
        /// with no range checks.
        /// </summary>
        public class SbChallange
        {
            public readonly bool IsReady;
            public readonly int Time;
            public readonly int Cost;

            public SbChallange(bool isReady, int time, int cost)
            {
                this.IsReady = isReady;
                this.Time = time;
                this.Cost = cost;
            }
        }
    }
}
