namespace com.VelteRel.Account.Web.CustomizationShop
{
    /// <summary>
    /// Uses the shared items path; Method "changeWeapon" sets it apart from the other shop calls.
    /// </summary>
    internal class ChangeWeaponRequest : ShopItemsRequest
    {
        public ChangeWeaponRequest() : base(typeof(ChangeWeaponResponse))
        {
            Method = "changeWeapon";
        }
    }
}
