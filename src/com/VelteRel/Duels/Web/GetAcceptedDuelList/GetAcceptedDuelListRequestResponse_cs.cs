/*
 * Describes the accepted-duel list exchange: parameters with a page number, a response whose
 * "result" holds the "duels" array, and one entry type mapping the server's JSON field names.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.GetAcceptedDuelList
{
	class GetAcceptedDuelListRequestParams: DuelRequestParams
	{
        [JsonName(Name="page")]
        public int Page { get; set; }
	}

	class GetAcceptedDuelListResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public GetAcceptedDuelListResult Result;
	}

	class GetAcceptedDuelListResult : IDataSource
	{
        [JsonName(Name = "duels")]
		public AcceptedDuelDataTmp[] Duels;
	}

	/// <summary>
	/// One accepted duel as the server sends it. GetAcceptedDuelListDsr copies Id, Nickname, BetId,
	/// ScheduledAt and ValidTill from it into a Duel.
	/// </summary>
	class AcceptedDuelDataTmp
	{
        [JsonName(Name="duelId")]
        public string Id;
        [JsonName(Name="state")]
        public DuelState State {get; set;}
        [JsonName(Name="userId")]
        public string UserId;
        [JsonName(Name="betId")]
        public string BetId;
        [JsonName(Name="userName")]
		public string Nickname;
        [JsonName(Name="scheduledAt")]
        public string ScheduledAt;
        [JsonName(Name="validTill")]
        public string ValidTill;
	}
}
