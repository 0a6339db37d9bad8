/*
 * Request body for equipping a weapon: the weapon and the identity, under the JSON names shown.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    internal class ChangeWeaponRequestParams : RequestParamsBase
    {
        [JsonName(Name = "weapon")]
        public string Weapon = "";
        [JsonName(Name = "identity")]
        public string Identity = "";
    }
}
