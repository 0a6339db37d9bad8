/*
 * Holds a duel list result as two arrays of DuelDataTmp, read from the duels and hasDuelRequest
 * keys. Each entry carries ids, a user name, schedule and validity strings, and a DuelState.
 */
using com.VelteRel.Duels.Data;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.GetDuelList
{
	class GetDuelListResult : IDataSource
	{
		[JsonName(Name = "duels")]
		public DuelDataTmp[] Duels;
		[JsonName(Name = "hasDuelRequest")]
		public DuelDataTmp[] HasDuelRequest;
	}

	class DuelDataTmp
	{
		[JsonName(Name = "duelId")]
		public string Id;
		[JsonName(Name = "userId")]
		public string UserId;
		/// <summary>
		/// BetId arrives here as a string, while SendDuelRequestParams sends it as an int.
		/// </summary>
		[JsonName(Name = "betId")]
		public string BetId;

		[JsonName(Name = "userName")]
		public string Nickname;
		
		[JsonName(Name = "scheduledAt")]
		public string ScheduledAt;

        [JsonName(Name = "validTill")]
        public string ValidTill;

        [JsonName(Name = "state")]
		public DuelState State { get; set; }
	}
}
