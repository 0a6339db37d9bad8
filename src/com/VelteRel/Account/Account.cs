/*
 * Wraps an account DAO and turns each server query into a public event: every public method sends
 * one query through Dao and passes a lambda that raises the matching event when the DAO calls
 * back. Account data stays in Dao.Data, which the data source readers fill from server results.
 * Callers subscribe to the events before calling the methods, because results arrive only through
 * them.
 */
using System;
using com.VelteRel.Account.Data;
using com.VelteRel.Web;
using Privanor;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Account.Web.SinglePlay;
using com.VelteRel.Debug;

namespace com.VelteRel.Account
{
    public class Account : ModelBase
    {
        /// <summary>
        /// Each event stores handlers in a private delegate field through explicit add and remove
        /// accessors, so the lambdas below can test and invoke that field directly; an event with
        /// no subscribers is null and is skipped.
        /// </summary>
        public event Action<string> OnBuyShopItems
        {
            add { _onBuyShopItems += value; }
            remove { _onBuyShopItems -= value; }
        }
        private Action<string> _onBuyShopItems;

        public event Action<string[]> OnChangeEquippedItems
        {
            add { _onChangeEquippedItems += value; }
            remove { _onChangeEquippedItems -= value; }
        }
        private Action<string[]> _onChangeEquippedItems;

        public event Action<string> OnChangeWeapon
        {
            add { _onChangeWeapon += value; }
            remove { _onChangeWeapon -= value; }
        }
        private Action<string> _onChangeWeapon;

        public event Action<string, int> OnRegistred
        {
            add { _onRegistred += value; }
            remove { _onRegistred -= value; }
        }
        private Action<string, int> _onRegistred;

        public event Action OnRegistreFaild
        {
            add { _onRegistreFaild += value; }
            remove { _onRegistreFaild -= value; }
        }

        private Action _onRegistreFaild;

        public event Action<bool> OnAuthorized
        {
            add { _onAuthorized += value; }
            remove { _onAuthorized -= value; }
        }
        private Action<bool> _onAuthorized;
        
        public event Action<string> OnAuthorizedFaild
        {
            add { _onAuthorizedFaild += value; }
            remove { _onAuthorizedFaild -= value; }
        }
        private Action<string> _onAuthorizedFaild;

        public event Action<bool> OnGotData
        {
            add { _onGotData += value; }
            remove { _onGotData -= value; }
        }
        private Action<bool> _onGotData;

        public event Action<bool> OnGotShopItems
        {
            add { _onGotShopItems += value; }
            remove { _onGotShopItems -= value; }
        }
        private Action<bool> _onGotShopItems;

        public event Action<bool> OnOauthLogin
        {
            add { _onOauthLogin += value; }
            remove { _onOauthLogin -= value; }
        }
        private Action<bool> _onOauthLogin;

        public event Action<bool> OnUpdateAccount
        {
            add { _onUpdateAccount += value; }
            remove { _onUpdateAccount -= value; }
        }
        private Action<bool> _onUpdateAccount;

        public event Action<bool> OnExchange
        {
            add { _onExchange += value; }
            remove { _onExchange -= value; }
        }
        private Action<bool> _onExchange;

        public event Action<bool> OnRegistrationIdReceived
        {
            add { _onRegistrationIdReceived += value; }
            remove { _onRegistrationIdReceived -= value; }
        }
        private Action<bool> _onRegistrationIdReceived;

        /// <summary>
        /// The base class keeps the AccountDAO built here, and the Dao property below casts it
        /// back, so this constructor is what makes that cast succeed.
        /// </summary>
        public Account(IWebController webController) : base(new AccountDAO(webController)) { }

        /// <summary>
        /// Hides ModelBase.Dao with a typed view; the cast throws if the base DAO is anything other
        /// than an AccountDAO.
        /// </summary>
        protected AccountDAO Dao
        {
            get { return (AccountDAO) base.Dao; }
        }

        public AccountData Data
        {
            get { return Dao.Data; }
        }

        /// <summary>
        /// Success and failure reach callers through two different events: OnRegistred gets the
        /// string and int the DAO reports, and OnRegistreFaild gets no arguments.
        /// </summary>
        public void Register(string nickname, string login, string pass, string confirmPass, string UID, string appsFlyerJsonConversionData)
        {
            Dao.SendRegisterQuery(nickname, login, pass, confirmPass, UID, appsFlyerJsonConversionData,
                (s, i) =>
                {
                    if(_onRegistred != null) _onRegistred(s, i);
                },() => {
                    if (_onRegistreFaild != null) _onRegistreFaild();
                });
        }

        /// <summary>
        /// The success callback ignores its own flag and raises OnAuthorized with
        /// Data.IsRequiredNickname as it stands when the callback runs; AuthorizationDsr sets that
        /// value from the server result.
        /// </summary>
        public void Authorize(string login, string nickname, string pass, string UID, string appsFlyerJsonConversionData)
        {
            Dao.SendAuthorizeQuery(login, nickname, pass, UID, appsFlyerJsonConversionData,
                (flag) =>
                {
                    if (_onAuthorized != null) _onAuthorized(Data.IsRequiredNickname);
                },
                (error) => {
                    if (_onAuthorizedFaild != null) _onAuthorizedFaild(error);
                });
        }

        /// <summary>
        /// OnBuyShopItems gets the item id that the DAO passes back, which may differ from the
        /// shopItemId that was sent.
        /// </summary>
        public void BuyShopItem(string shopItemId, PurchaseTypeEnum purchaseType)
        {
            Dao.SendBuyShopItemQuery(shopItemId, purchaseType, 
            (itemId) => {
                if (_onBuyShopItems != null) _onBuyShopItems(itemId);
            });
        }

        /// <summary>
        /// The result callback is empty, so the reward query raises no event and callers get no
        /// completion signal.
        /// </summary>
        public void SetPvEReward(int silver, WeaponBag[] weapons)
        {
            Dao.SendPvERewardQuery(silver, weapons, _result => {});
        }

        /// <summary>
        /// OnChangeEquippedItems gets the id array the DAO reports back, not the equippedItems
        /// array that was passed in.
        /// </summary>
        public void ChangeEquippedItemsRequest(string[] equippedItems) 
        {
            Dao.ChangeEquippedItemsRequest(equippedItems, (itemsIdArray) => {
                if (_onChangeEquippedItems != null) _onChangeEquippedItems(itemsIdArray);
            });
        }

        public void ChangeWeaponRequest(string weapon) 
        {
            Dao.ChangeWeaponRequest(weapon, (weaponId) => {
                if (_onChangeWeapon != null) _onChangeWeapon(weaponId);
            });
        }

        /// <summary>
        /// The flag from the query goes to OnGotData unchanged; GetAccountDsr is the reader that
        /// copies the server fields into Data.
        /// </summary>
        public void GetAccountData()
        {
            Dao.SendGetAccountDataQuery((flag) =>
                {
                    if (_onGotData != null) _onGotData(flag);
                });
        }

        public void GetShopItems()
        {
            Dao.SendGetShopItemsQuery(flag =>
            {
                if (_onGotShopItems != null) _onGotShopItems(flag);
            });
        }

        /// <summary>
        /// As in Authorize, the DAO's flag is dropped and OnOauthLogin reports
        /// Data.IsRequiredNickname instead.
        /// </summary>
        public void OauthLogin(string token, string userId, string uid, SocialPlatformType socialPlatformType, string appsFlyerJsonConversionData)
        {
            Dao.SendOauthLoginQuery(token, userId, uid, socialPlatformType, appsFlyerJsonConversionData,
                (flag) =>
                {
                    if(_onOauthLogin != null) _onOauthLogin(Data.IsRequiredNickname);
                }); 
        }

        public void UpdateAccount(string nickname)
        {
            Dao.SendUpdateAccountQuery(nickname,
                    (flag) =>
                    {
                        if(_onUpdateAccount != null) _onUpdateAccount(flag);
                    });
        }

        /// <summary>
        /// OnExchange gets only the DAO's flag; ExchangeDsr is the reader that writes the new
        /// silver and gold balances into Data.
        /// </summary>
        public void Exchange(int silver)
        {
            Dao.SendExchangeQuery(silver,
                    (flag) =>
                    {
                        if (_onExchange != null) _onExchange(flag);
                    });
        }

        public void RegistrationIdReceived(string applicationId)
        {
            Dao.SendRegistrationIdReceivedQuery(applicationId,
                    (flag) =>
                    {
                        if (_onRegistrationIdReceived != null) _onRegistrationIdReceived(flag);
                    });
        }
    }
}
