using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init;

using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll
{
	/// <summary>
	/// Reroll replies use the init result shape.
	/// </summary>
	internal class AsynchPvPRerollResponse : ResponseBase
	{
		#region Constructors

		public AsynchPvPRerollResponse()
		{
		}

		#endregion

		#region Fields

		[JsonName(Name = "result")]
		public AsynchPvPInitResults Result;

		#endregion
	}
}
