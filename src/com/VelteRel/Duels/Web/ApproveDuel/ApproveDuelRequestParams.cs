/*
 * Request parameters naming the duel to accept, serialized under the duelId key.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.ApproveDuel
{
	class ApproveDuelRequestParams : DuelRequestParams
	{
		[JsonName(Name = "duelId")]public string DuelId;
	}
}
