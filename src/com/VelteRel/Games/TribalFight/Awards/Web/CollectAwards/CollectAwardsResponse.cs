
/*
 * The collect reply wrapper; its "result" object holds the money balance that CollectAwardsDsr
 * applies.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Awards.Web.CollectAwards
{
	internal class CollectAwardsResponse : ResponseBase
	{
		#region Constructors

		public CollectAwardsResponse()
		{
		}

		#endregion

		#region Fields

		[JsonName(Name = "result")]
		public CollectAwardsResults Result;

		#endregion
	}
}
