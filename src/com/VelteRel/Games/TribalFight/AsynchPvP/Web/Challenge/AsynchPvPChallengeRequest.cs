/*
 * Request for the awards challenge endpoint; the reply is parsed as AsynchPvPChallengeResponse,
 * and the method name is "challenge".
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Challenge
{
	internal class AsynchPvPChallengeRequest : RequestBase
	{
		#region Constructors

		public AsynchPvPChallengeRequest() : base("/api/v1/awards/challenge", typeof(AsynchPvPChallengeResponse))
		{
			Method = "challenge";
		}

		#endregion
	}
}
