using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Account.Web.SinglePlay;

namespace com.VelteRel.Account.Data
{
    /// <summary>
    /// The account as the readers of AccountDAO fill it from login, account, exchange and shop
    /// results.
    /// </summary>
    public class AccountData : IData
    {
        public string Identity { get; set; }
        public string Id { get; set; }
        public string Nickname { get; set; }
        public string CurrentTime { get; set; }
        public string Uid { get; set; }
        public bool IsRequiredNickname { get; set; }
        public SocialPlatformType LoggedInWith { get; set; }

        /// <summary>
        /// Coins holds silver and Real holds gold.
        /// </summary>
        public int Coins { get; set; }
        public int Caps { get; set; }
        public int Real { get; set; }

        public string[] UserOwnedItems { get; set; }
        public string[] ActiveItems { get; set; }
        public WeaponBag[] Weapons { get; set; }
        public WeaponBag[] ActiveWeapons { get; set; }
        public ShopItem[] ShopItems { get; set; }
    }
}
