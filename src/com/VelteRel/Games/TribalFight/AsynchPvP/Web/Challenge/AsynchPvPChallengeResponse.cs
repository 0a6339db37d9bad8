/*
 * The challenge reply's result uses AsynchPvPInitResults, the same source type the init reader
 * accepts.
 */
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Challenge
{
	internal class AsynchPvPChallengeResponse : ResponseBase
	{
		#region Fields

		[JsonName(Name = "result")]
		public AsynchPvPInitResults Result;

		#endregion
	}
}
