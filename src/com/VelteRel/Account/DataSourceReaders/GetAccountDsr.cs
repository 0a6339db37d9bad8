/*
 * Fills AccountData from a GetAccountResult: profile, currencies, owned and active items, and
 * weapons. It derives from DataSourceReaderCore rather than the wrapper. That makes it a link that
 * can end a reader chain, since it drops any source type it does not match.
 */
using Privanor;
using com.VelteRel.Account.Web.GetAccount;
using com.VelteRel.Account.Data;

namespace com.VelteRel.Account.DataSourceReaders
{
    public class GetAccountDsr : DataSourceReaderCore
    {
        public GetAccountDsr()
            : base(typeof(GetAccountResult))
        { }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback)
        {
            AccountData accountData = data as AccountData;
            GetAccountResult result = source as GetAccountResult;
            if (accountData != null && result != null)
            {
                // The identity comes from the static value that the login and registration readers
                // stored, not from the result.
                accountData.Identity = DAOBase.IDENTITY;
                accountData.Id = result.Id;
                accountData.Nickname = result.Nickname;
                accountData.Coins = result.Coins;
                accountData.Real = result.Real;
                accountData.Caps = result.Caps;
                accountData.UserOwnedItems = result.UserOwnedItems;
                accountData.ActiveItems = result.ActiveItems;
                accountData.Weapons = result.Weapons;
                accountData.ActiveWeapons = result.ActiveWeapons;
            }

        }
    }
}
