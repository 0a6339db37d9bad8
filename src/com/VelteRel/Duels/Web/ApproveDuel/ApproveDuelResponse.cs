/*
 * Response whose JSON result field is deserialized into an ApproveDuelResult.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.ApproveDuel
{
	class ApproveDuelResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ApproveDuelResult Result;
	}
}
