/*
 * Unlock result listing item ids from the "items" array.
 */
using Pathfinding.Serialization.JsonFx;
using System;

namespace com.VelteRel.Games.TribalFight.Items.Web.Unlock
{
    class UnlockResults : IDataSource
    {
        [JsonName(Name = "items")]
        public Int32[] Items;
    }
}
