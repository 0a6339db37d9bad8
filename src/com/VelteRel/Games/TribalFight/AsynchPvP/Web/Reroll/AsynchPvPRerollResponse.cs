using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll
{
	/// <summary>
	/// Reroll replies use the init result shape, with the player's silver after the reroll.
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
		public AsynchPvPPRerollResults Result;

		#endregion
	}
}
