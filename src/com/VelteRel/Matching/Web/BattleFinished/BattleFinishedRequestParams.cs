/*
 * Builds the battleFinished parameters: the identity inherited from the matcher parameters, the
 * battle id, and a nested result under the key result. The result repeats the battle id and
 * records the battle type under battle_type, the winner, the loser, a draw flag that starts false,
 * and the bet id and value.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.BattleFinished
{
    public class BattleFinishedRequestParams : ClientMatchingRequestParams
    {
        [JsonName(Name = "battleId")]
        public string BattleId;

        [JsonName(Name = "result")]
        public BattleFinishedResults Results;
    } // !class


    public class BattleFinishedResults
    {
        [JsonName(Name = "battleId")]
        public string BattleId;

        [JsonName(Name = "battle_type")]
        public BattleType BattleType;

        [JsonName(Name = "winnerId")]
        public string WinnerId;

        [JsonName(Name = "loserId")]
        public string LoserId;

        [JsonName(Name = "draw")]
        public bool IsDraw = false;

        [JsonName(Name = "betId")]
        public string BetId;

        [JsonName(Name = "betValue")]
        public int BetValue;
    } // !class

} // !namespace
