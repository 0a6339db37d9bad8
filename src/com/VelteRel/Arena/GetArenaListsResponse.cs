using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class GetArenaListsResponse : ResponseBase
    {
        /// <summary>
        /// Read into the arena data through Read&lt;ArenaInfoList&gt; after an Ok reply.
        /// </summary>
        [JsonName(Name = "result")]
        public ArenaInfoList Result;
    }

    /// <summary>
    /// The open arenas for the requested currency; null when absent.
    /// </summary>
    class ArenaInfoList : IDataSource
    {
        [JsonName(Name = "arenas")]
        public ArenaNode[] lists;
    }
}
