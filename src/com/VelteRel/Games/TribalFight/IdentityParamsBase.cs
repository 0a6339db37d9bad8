/*
 * The base request body, carrying the caller's identity string sent as "identity".
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight
{
	public class IdentityParamsBase : RequestParamsBase
	{
		[JsonName(Name = "identity")]
		public string Identity;
	}
}
