/*
 * Request for the fights start endpoint; the reply is parsed into AsynchPvPStartResponse, and the
 * method name is "start".
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Start
{
       internal class AsynchPvPStartRequest : RequestBase
	{
		#region Constructors

		public AsynchPvPStartRequest() : base("/api/v1/fights/start", typeof(AsynchPvPStartResponse))
		{
			Method = "start";
		}
		#endregion
	}
}
