/*
 * Response wrapper whose JSON "result" field deserializes into a GetRewardResult.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.SinglePlay
{
	internal class GetRewardResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public GetRewardResult Result;
	}
}
