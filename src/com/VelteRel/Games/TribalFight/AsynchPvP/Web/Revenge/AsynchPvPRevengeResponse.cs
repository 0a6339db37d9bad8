/*
 * The revenge reply wrapper; its result is an AsynchPvPInitResults, so it has the same fields and
 * the same shape the init reader accepts.
 */
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init;

using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Revenge
{
	internal class AsynchPvPRevengeResponse : ResponseBase
	{
		#region Constructors

		public AsynchPvPRevengeResponse()
		{
		}

		#endregion

		#region Fields

		[JsonName(Name = "result")]
		public AsynchPvPInitResults Result;

		#endregion
	}
}
