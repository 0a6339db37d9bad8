/*
 * Unlock reply whose "result" object is parsed into UnlockResults.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Items.Web.Unlock
{
    class UnlockResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public UnlockResults Result;
    }
}
