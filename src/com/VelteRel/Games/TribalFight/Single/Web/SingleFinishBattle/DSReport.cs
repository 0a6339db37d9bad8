/*
 * JSON shapes of a battle report: damage and exchange totals for both sides, and battle parts made
 * of frames. Each frame holds a snapshot of both fighters with hp, stamina, action, target,
 * damage, block, combos and misses.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    class DSReport
    {
        [JsonName(Name = "my_damage")]
        public int MyDamage;

        [JsonName(Name = "enemy_damage")]
        public int EnemyDamage;

        [JsonName(Name = "exchange")]
        public DSReportExchange Exchange;
    }

    class DSReportExchange
    {
        [JsonName(Name = "my")]
        public int MyExchange;

        [JsonName(Name = "enemy")]
        public int EnemyExchange;
    }

    class DSReportBattles
    {
        [JsonName(Name = "part")]
        public int Part;

        /// <summary>
        /// The start and finish times arrive as integers under start_ts and finish_ts.
        /// </summary>
        [JsonName(Name="start_ts")]
        public int StartTs;

        [JsonName(Name="finish_ts")]
        public int FinishTs;

        [JsonName(Name="frames")]
        public DSReportBattleFrame[] Frames;
    }

    class DSReportBattleFrame
    {
        [JsonName(Name = "bots")]
        public DSReportBots Bots;

        /// <summary>
        /// This is the only member here without a JsonName attribute.
        /// </summary>
        public object Tag;
    }

    class DSReportBots
    {
        [JsonName(Name = "my")]
        public DSReportFighter My;

        [JsonName(Name = "enemy")]
        public DSReportFighter Enemy;
    }

    class DSReportFighter
    {
        [JsonName(Name = "nickname")]
        public string Nickname;

        [JsonName(Name = "bot")]
        public string Bot;

        [JsonName(Name = "hp")]
        public float Hp;

        [JsonName(Name = "stamina")]
        public float Stamina;

        [JsonName(Name = "action")]
        public int Action;

        [JsonName(Name = "target")]
        public int Target;

        [JsonName(Name = "damage")]
        public int Damage;

        [JsonName(Name = "block")]
        public bool Block;

        /// <summary>
        /// Read from "combos" as an int array, separate from the single int under "brutal".
        /// </summary>
        [JsonName(Name = "combos")]
        public int[] Combos;

        /// <summary>
        /// Filled from the JSON key "brutal", not "combo".
        /// </summary>
        [JsonName(Name = "brutal")]
        public int Combo;

        [JsonName(Name = "miss")]
        public int Miss;
    }
}
