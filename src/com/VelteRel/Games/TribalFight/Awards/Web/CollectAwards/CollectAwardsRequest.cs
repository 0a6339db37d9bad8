/*
 * Request for the awards collect endpoint; the reply is parsed into CollectAwardsResponse, and the
 * method name is "collect".
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Awards.Web.CollectAwards
{
       internal class CollectAwardsRequest : RequestBase
	{
		#region Constructors

		public CollectAwardsRequest() : base("/api/v1/awards/collect", typeof(CollectAwardsResponse))
		{
			Method = "collect";
		}
		#endregion
	}
}
