/*
 * Reward request that calls the "notify" method and expects a GetRewardResponse back.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.SinglePlay
{
	internal class SetRewardRequest : RewardRequest
	{
		public SetRewardRequest() : base(typeof(GetRewardResponse))
		{
			Method = "notify";
		}
	}
}
