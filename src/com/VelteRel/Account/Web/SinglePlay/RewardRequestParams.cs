/*
 * Parameters for a single-play reward request: an award amount, an array of WeaponBag entries and
 * an identity. Each WeaponBag pairs a weapon id with a battle count.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.SinglePlay
{
	public class WeaponBag
	{
		[JsonName(Name = "battleCount")]
		public int battleCount;
		[JsonName(Name = "weaponId")]
		public string weaponId = "";
	}

	internal class RewardRequestParams : RequestParamsBase
	{
		[JsonName(Name = "award")]
		public int Award;
		[JsonName(Name = "weapons")]
		public WeaponBag[] Weapons;
        [JsonName(Name = "identity")]
		public string Identity = "";
	}
}
