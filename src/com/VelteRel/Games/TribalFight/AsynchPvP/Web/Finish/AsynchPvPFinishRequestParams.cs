/*
 * The finish request body: the shared fight-id parameters plus a boolean sent as "win".
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Finish
{
      internal class AsynchPvPFinishRequestParams : AsynchPvPFightIdRequestParams
    {
		[JsonName(Name = "win")]
		public bool Win;
        }
}
