/*
 * Parameters for listing arenas: a currency filter and identity, sent as JSON fields.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
	class GetArenaListsRequestParams : RequestParamsBase
    {
		[JsonName(Name = "currency")]
		public string currency;
		[JsonName(Name = "identity")]
		public string Identity;
    }
}
