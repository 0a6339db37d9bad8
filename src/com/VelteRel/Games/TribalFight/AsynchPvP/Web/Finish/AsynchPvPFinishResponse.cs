/*
 * The finish reply wrapper; its "result" object carries the fight id, win flag, reward and ratings
 * that AsyncPvPFinishDsr reads.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Finish
{
	internal class AsynchPvPFinishResponse : ResponseBase
	{
		#region Constructors

		public AsynchPvPFinishResponse()
		{
		}

		#endregion

		#region Fields

		[JsonName(Name = "result")]
		public AsynchPvPFinishResults Result;

		#endregion
	}
}
