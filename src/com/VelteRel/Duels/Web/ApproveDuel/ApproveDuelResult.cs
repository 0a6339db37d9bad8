/*
 * Result of accepting a duel: the duel id and a message, both read from JSON.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.ApproveDuel
{
	class ApproveDuelResult : IDataSource
	{
		[JsonName(Name = "duelId")] public string DuelId;
		[JsonName(Name = "message")] public string Message;
	}
}
