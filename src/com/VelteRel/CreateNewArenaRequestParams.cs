/*
 * Parameters for creating an arena: weapon group id, bet id, an arenaHp value and identity. The
 * class is declared outside any namespace.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

class CreateNewArenaRequestParams : RequestParamsBase
{
    [JsonName(Name = "weaponGroupId")]
	public int weaponGroupId;
    [JsonName(Name = "betId")]
	public int betId;
	[JsonName(Name = "arenaHp")]
	public int arenaHp;
	[JsonName(Name = "identity")]
	public string Identity;
}
