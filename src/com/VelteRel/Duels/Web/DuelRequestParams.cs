/*
 * Duel request parameters, adding the JSON field "identity" to the base parameters.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web
{
    class DuelRequestParams:RequestParamsBase
    {
        [JsonName(Name="identity")]
		public string Identity;
    }
}
