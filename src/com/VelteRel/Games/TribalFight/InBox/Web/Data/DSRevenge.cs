/*
 * JSON shape of one revenge entry. GetMessagesDsr parses Character into CharacterType and reads
 * Reward's silver and fragment flag.
 */
using Pathfinding.Serialization.JsonFx;
using System;

namespace com.VelteRel.Games.TribalFight.InBox.Web.Data
{
    class DSRevenge : IDataSource
    {
        [JsonName(Name = "fightId")]
        public string FightId;

        [JsonName(Name = "nickname")]
        public string Nickname;

        [JsonName(Name = "character")]
        public string Character;

        /// <summary>
        /// Used as the attacker's rank in the revenge message.
        /// </summary>
        [JsonName(Name = "rating")]
        public Int32 Rating;

        [JsonName(Name = "reward")]
        public AsynchPvP.Web.Finish.DSReward Reward;

        [JsonName(Name = "scroll")]
        public Int32 Scroll;

        [JsonName(Name = "time")]
        public string Time = "";
    }
}
