/*
 * Result of readyForDuel, holding one flag read from the JSON accept key.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.ReadyForDuel
{
	class ReadyForDuelResult : IDataSource
	{
		[JsonName(Name = "accept")]
		public bool accept;
	}
}
