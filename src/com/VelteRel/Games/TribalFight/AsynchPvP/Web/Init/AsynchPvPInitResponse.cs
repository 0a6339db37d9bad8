/*
 * The init reply wrapper; its "result" object holds the fight id, opponent and bet that
 * AsyncPvPInitDsr turns into fight data.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init
{
	internal class AsynchPvPInitResponse : ResponseBase
	{
		#region Constructors

		public AsynchPvPInitResponse()
		{
		}

		#endregion

		#region Fields

		[JsonName(Name = "result")]
		public AsynchPvPInitResults Result;

		#endregion
	}
}
