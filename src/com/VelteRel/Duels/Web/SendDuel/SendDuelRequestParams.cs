/*
 * Declares the send-duel parameters, together with the getDuelList request and its parameters, all
 * built on the duel request types.
 */
using com.VelteRel.Duels.Web.GetDuelList;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.SendDuel
{
	class SendDuelRequestParams : DuelRequestParams
	{
		/// <summary>
		/// These defaults apply only when a caller leaves the fields unset; SendDuelQuery always
		/// sets both.
		/// </summary>
		[JsonName(Name = "scheduledAt")] public string ScheduledAt = "";
		[JsonName(Name = "betId")] public int BetId = -1;
	}

	class GetDuelListRequest : DuelRequest
	{
		public GetDuelListRequest() : base(typeof(GetDuelListResponse))
		{
			Method = "getDuelList";
		}
	}

	class GetDuelListRequestParams : DuelRequestParams
	{
		[JsonName(Name = "page")]
		public int Page { get; set; }
	}
}
