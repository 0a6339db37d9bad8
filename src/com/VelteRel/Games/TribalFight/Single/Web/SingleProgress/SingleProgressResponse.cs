/*
 * Init response envelope whose result is the progress object itself.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleProgress
{
    class SingleProgressResponse : ResponseBase
    {
        [JsonName(Name="result")]
        public DSSingleProgress Result;
    }
}
