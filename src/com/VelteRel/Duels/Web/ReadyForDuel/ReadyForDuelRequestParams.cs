/*
 * Parameters for readyForDuel: the duel id under duelId and the flag under ready.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.ReadyForDuel
{
	class ReadyForDuelRequestParams : DuelRequestParams
	{
		[JsonName(Name = "duelId")]
		public string DuelId;
		[JsonName(Name = "ready")]
		public bool Ready;
	}
}
