/*
 * Request for the fights reroll endpoint; the reply is parsed into AsynchPvPRerollResponse, and
 * the method name is "reroll".
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll
{
       internal class AsynchPvPRerollRequest : RequestBase
	{
		#region Constructors

		public AsynchPvPRerollRequest() : base("/api/v1/fights/reroll", typeof(AsynchPvPRerollResponse))
		{
			Method = "reroll";
		}
		#endregion
	}
}
