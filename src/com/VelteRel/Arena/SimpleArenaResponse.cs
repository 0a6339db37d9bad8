/*
 * Response shared by the arena create and close requests; its result carries only an arena id.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
	class SimpleArenaResponse : ResponseBase
    {
		[JsonName(Name = "result")]
		public ArenaResult Result;
	}
	class ArenaResult : IDataSource
    {
		[JsonName(Name = "arenaId")]
		public int arenaId;
	}

}
