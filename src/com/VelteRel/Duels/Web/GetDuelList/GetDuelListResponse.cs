/*
 * Response whose JSON result field is deserialized into a GetDuelListResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.GetDuelList
{
	class GetDuelListResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public GetDuelListResult Result;
	}
}
