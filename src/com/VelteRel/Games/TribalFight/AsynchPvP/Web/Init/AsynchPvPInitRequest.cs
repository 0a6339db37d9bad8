/*
 * Request for the fights init endpoint; the reply is parsed into AsynchPvPInitResponse, and the
 * method name is "init".
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init
{
       internal class AsynchPvPInitRequest : RequestBase
	{
		#region Constructors

		public AsynchPvPInitRequest() : base("/api/v1/fights/init", typeof(AsynchPvPInitResponse))
		{
			Method = "init";
		}
		#endregion
	}
}
