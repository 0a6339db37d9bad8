using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.CustomizationShop
{

    /// <summary>
    /// The result echoes the equipped weapon id under "weapon".
    /// </summary>
    internal class ChangeWeaponResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public ChangeWeaponResults Result;
    }

    internal class ChangeWeaponResults : IDataSource
    {
        [JsonName(Name = "weapon")]
        public string weapon;
    }
}
