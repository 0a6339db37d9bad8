/*
 * Request for the fights finish endpoint; the reply is parsed into AsynchPvPFinishResponse, and
 * the method name is "start".
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Finish
{
       internal class AsynchPvPFinishRequest : RequestBase
	{
		#region Constructors

		public AsynchPvPFinishRequest() : base("/api/v1/fights/finish", typeof(AsynchPvPFinishResponse))
		{
			Method = "start";
		}
		#endregion
	}
}
