/*
 * Request for the fights revenge endpoint; the reply is parsed into AsynchPvPRevengeResponse, and
 * the method name is "revenge".
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Revenge
{
       internal class AsynchPvPRevengeRequest : RequestBase
	{
		#region Constructors

		public AsynchPvPRevengeRequest() : base("/api/v1/fights/revenge", typeof(AsynchPvPRevengeResponse))
		{
			Method = "revenge";
		}
		#endregion
	}
}
