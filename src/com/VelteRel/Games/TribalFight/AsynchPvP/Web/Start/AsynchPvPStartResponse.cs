/*
 * The start reply wrapper; its "result" holds only a fight id, in an AsynchPvPStartResults.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Start
{
	internal class AsynchPvPStartResponse : ResponseBase
	{
		#region Constructors

		public AsynchPvPStartResponse()
		{
		}

		#endregion

		#region Fields

		[JsonName(Name = "result")]
		public AsynchPvPStartResults Result;

		#endregion
	}
}
