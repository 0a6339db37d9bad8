/*
 * Reply to the account lookup. The "result" object is mapped onto GetAccountResult, which holds
 * the account's identity, id and nickname, three integer balances, owned and active item ids as
 * strings, and owned and active weapons as WeaponBag arrays from the single-play namespace.
 */
using System.Runtime.CompilerServices;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Account.Web.SinglePlay;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.GetAccount
{
    class GetAccountResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetAccountResult Result;
    }
    
	class GetAccountResult : IDataSource
	{
	    [JsonName(Name = "identity")]
	    public string Identity;
	    
	    [JsonName(Name = "id")]
	    public string Id;

	    [JsonName(Name = "nickname")]
	    public string Nickname;
	    
	    [JsonName(Name = "coins")]
	    public int Coins;

	    [JsonName(Name = "caps")]
	    public int Caps;
	    
	    [JsonName(Name = "real")]
        public int Real;
        
        [JsonName(Name = "items ")] 
        public string[] UserOwnedItems;

        [JsonName(Name = "activeItems")]
        public string[] ActiveItems;

        [JsonName(Name = "weapons")]
        public WeaponBag[] Weapons;
        
        [JsonName(Name = "activeWeapons")]
		public WeaponBag[] ActiveWeapons;
	}
}
