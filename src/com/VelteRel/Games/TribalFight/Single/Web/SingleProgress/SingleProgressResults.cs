/*
 * Data source that wraps a progress object under the key "progress".
 */
using System;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleProgress
{
    class SingleProgressResults : IDataSource
    {
        [JsonName(Name = "progress")]
        public DSSingleProgress Progress;
    }
}
