/*
 * Sends account web requests (registration, password and OAuth login, account and shop-item
 * fetches, nickname update, currency exchange, push registration id, purchases, PvE rewards and
 * equipment changes) and reports each outcome through caller callbacks. Each public method builds
 * a request with its parameters, stores the caller's callbacks in fields and passes the request to
 * SendRequest together with a matching private handler. When a handler runs, it checks
 * Response.Ok, passes the typed result to Read on success, clears _request and then invokes the
 * stored callback. The single _request field serializes every call, so a request issued while
 * another is pending is ignored. Requests that need an identity take it from IDENTITY or from
 * Data.Identity, depending on the method.
 */
using System;
using com.VelteRel.Account.Data;
using com.VelteRel.Account.DataSourceReaders;
using com.VelteRel.Account.Web;
using com.VelteRel.Account.Web.Authorization;
using com.VelteRel.Account.Web.GetAccount;
using com.VelteRel.Account.Web.Oauth.OauthLogin;
using com.VelteRel.Account.Web.Oauth.UpdateAccount;
using com.VelteRel.Account.Web.Registration;
using com.VelteRel.Debug;
using com.VelteRel.Utils;
using com.VelteRel.Web;
using Privanor;
using UnityEngine;
using com.VelteRel.Account.Web.Exchange;
using com.VelteRel.Account.Web.RegistrationIdReceived;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Account.Web.SinglePlay;

namespace com.VelteRel.Account
{
    /// <summary>
    /// Only one request is in flight at a time: every Send method does nothing while _request is
    /// non-null, and each handler clears it before it runs callbacks.
    /// </summary>
    public class AccountDAO : DAOBase
    {
        /// <summary>
        /// Handlers read Response from this field, so it must stay set until each handler has taken
        /// what it needs from it.
        /// </summary>
        private RequestBase _request;

        /// <summary>
        /// Bool callback shared by the login, account fetch, shop fetch, OAuth, nickname update,
        /// exchange and registration id requests; each accepted request overwrites it.
        /// </summary>
        private Action<bool> _callback;
        /// <summary>
        /// String callback shared by the purchase, PvE reward and weapon change requests; the
        /// meaning of the string depends on which request set it.
        /// </summary>
        private Action<string> _callbackWithString;
        /// <summary>
        /// Receives the equipped item list from the server's reply to an equipment change.
        /// </summary>
        private Action<string[]> _callbackWithStringArray;
        /// <summary>
        /// Registration success callback, given NeedConfirmByMail and RefTimeLife narrowed to a
        /// short.
        /// </summary>
        private Action<string, int> _callbackIfRegister;
        /// <summary>
        /// Registration failure callback; it receives no error details.
        /// </summary>
        private Action _callbackIfRegisterFaild;
        /// <summary>
        /// Failure callback for password login, given the response's error message.
        /// </summary>
        private Action<string> _callbackFaild;

        /// <summary>
        /// A fresh AccountData becomes the base's data, and the data source readers are nested
        /// inside one another, with ShopItemsDsr outermost and GetAccountDsr innermost.
        /// </summary>
        public AccountDAO(IWebController webController)
            : base(new AccountData(), webController,
                 new ShopItemsDsr(new ExchangeDsr(new OauthLoginDsr(new AuthorizationDsr(new RegistrationDsr(new GetAccountDsr()))))))
        { }

        /// <summary>
        /// Hides the base property with a typed view; the cast relies on the AccountData object
        /// handed to the base constructor.
        /// </summary>
        public new AccountData Data
        {
            get { return (AccountData) base.Data; }
        }

        /// <summary>
        /// Both callbacks are optional. With null callbacks the result is still read on success,
        /// but no caller is notified.
        /// </summary>
        public void SendRegisterQuery(string nickname, string login, string pass, string confirmPass, string uid, string appsFlyerJsonConversionData, Action<string, int> callbackIfRegister = null, Action callbackIfRegisterFaild = null)
        {
            // A call made while another request is pending is dropped silently, and its callbacks
            // never run.
            if (_request == null)
            {
                // Password and confirmation are both sent as given; nothing here compares them.
                _request = new RegistrationRequest
                {
                    Parameters = new RegistrationRequestParams
                    {
                        Nickname = nickname,
                        Login = login,
                        Password = pass,
                        ConfirmPassword = confirmPass,
                        UID = uid,
                        AppsFlyerJsonConversionData = appsFlyerJsonConversionData
                    }
                };

                // Callbacks are stored only once the request is accepted. For example, a
                // registration call made while a login is pending returns before this point, so
                // the login's callbacks stay in place for its handler.
                _callbackIfRegister = callbackIfRegister;
                _callbackIfRegisterFaild = callbackIfRegisterFaild;
                
                SendRequest(_request, OnRegisterCompletedHandler);
            }
        }

        /// <summary>
        /// Runs when SendRequest completes the registration request; it assumes _request still
        /// holds that request.
        /// </summary>
        private void OnRegisterCompletedHandler()
        {
            if (_request.Response.Ok)
            {
                // The cast to RegistrationResponse holds because only one request can be pending,
                // so _request is still the RegistrationRequest built above.
                RegistrationResult results = ((RegistrationResponse)_request.Response).Result;
                // The result is read before _request is cleared, so the identity is set before the
                // callback can start a new request.
                Read(results, null);
                _request = null;

                if (_callbackIfRegister != null)
                {
                    // Convert.ToInt16 throws OverflowException if RefTimeLife is outside -32768 to
                    // 32767.
                    _callbackIfRegister(results.NeedConfirmByMail, Convert.ToInt16(results.RefTimeLife));
                }
            }
            else
            {
                // Cleared on failure too, or every later request would be blocked for good.
                _request = null;
                // Unlike a password login failure, a registration failure tells the caller nothing
                // about the error.
                if(_callbackIfRegisterFaild != null)
                {
                    _callbackIfRegisterFaild();
                } 
            }
        }

        /// <summary>
        /// The parameter order here is login first, then nickname, while registration takes
        /// nickname first; callers passing positional arguments must follow each method's own
        /// order.
        /// </summary>
        public void SendAuthorizeQuery(string login, string nickname, string pass, string uid, string appsFlyerJsonConversionData, Action<bool> callback = null, Action<string> callbackFaild = null)
        {
            if (_request == null)
            {
                _request = new AuthorizationRequest
                {
                    Parameters = new AuthorizationRequestParams
                    {
                        Login = login,
                        Nickname = nickname,
                        Password = pass,
                        AppsFlyerJsonConversionData = appsFlyerJsonConversionData,
                        Uid = uid
                    }
                };

                _callback = callback;
                _callbackFaild = callbackFaild;

                SendRequest(_request, OnAuthorizationCompletedHandler);
            }
        }

        /// <summary>
        /// Reads the authorization result on success and routes the outcome to either _callback or
        /// _callbackFaild.
        /// </summary>
        private void OnAuthorizationCompletedHandler()
        {
            bool isAuthorized = _request.Response.Ok;
            if (isAuthorized)
            {
                AuthorizationResults results = ((AuthorizationResponse)_request.Response).Result;
                Read(results);

                _request = null;

                // This success callback can only ever receive true, because it runs only on the Ok
                // branch.
                if (_callback != null)
                {
                    _callback(isAuthorized);
                }
            }
            else
            {
                // A local copy keeps the error readable after the field has been cleared.
                RequestBase request = _request;
                _request = null;
                if (_callbackFaild != null)
                {
                    _callbackFaild(request.Response.Error.Message);
                }
                
            }

        }

        /// <summary>
        /// Several conditions end this call with no callback: an empty identity or a pending
        /// request.
        /// </summary>
        public void SendGetAccountDataQuery(Action<bool> callback)
        {
            // This needs an identity from a previous login; without one the callback is never
            // called.
            if (!string.IsNullOrEmpty(IDENTITY))
            {
                if (_request == null)
                {
                    _request = new GetAccountRequest
                    {
                        Parameters = new AccountRequestParams
                        {
                            Identity = IDENTITY
                        }
                    };
                    // _callback is shared by several request kinds, which is only sound because
                    // one request is pending at a time.
                    _callback = callback;

                    SendRequest(_request, OnGetAccountDataCompletedHandler);
                }
            }
        }

        /// <summary>
        /// Has the same identity and single-request preconditions as the account data query, and
        /// likewise drops the call silently if either fails.
        /// </summary>
        public void SendGetShopItemsQuery(Action<bool> callback)
        {
            if (!string.IsNullOrEmpty(IDENTITY))
            {
                if (_request == null)
                {
                    _request = new GetShopItemsRequest
                    {
                        Parameters = new GetShopItemsRequestParams
                        {
                            Identity = IDENTITY
                        }
                    };
                    _callback = callback;

                    SendRequest(_request, OnGetShopItemsCompletedHandler);
                }
            }
        }
        
        /// <summary>
        /// Handles the shop item fetch; the Ok flag is read first so it can still be passed to the
        /// callback after _request is cleared.
        /// </summary>
        private void OnGetShopItemsCompletedHandler()
        {
            // Logs the request object before it is cleared; what appears depends on that request's
            // ToString.
            DebugManager.Log("OnGetShopItemsCompletedHandler _request = " + _request);
            var isRead = _request.Response.Ok;
            if (isRead)
            {
                GetShopItemsResult result = ((GetShopItemsResponse)_request.Response).Result;
                Read(result);

                _request = null;
            }
            else
            {
                _request = null;
            }
            // The callback runs on both success and failure, with the Ok flag.
            if (_callback != null)
            {
                _callback(isRead);
            }
        }
        /// <summary>
        /// Follows the same flow as the shop item handler: read on success, clear in both cases,
        /// then report the Ok flag.
        /// </summary>
        private void OnGetAccountDataCompletedHandler()
        {
            DebugManager.Log("OnGetAccountDataCompletedHandler _request = " + _request);
            var isRead = _request.Response.Ok;
            if (isRead)
            {
                GetAccountResult result = ((GetAccountResponse)_request.Response).Result;
                Read(result);

                _request = null;
            }
            else
            {
                _request = null;
            }
            if (_callback != null)
            {
                _callback(isRead);
            }
        }

        /// <summary>
        /// The platform enum is sent as its member name via ToString, so renaming an enum member
        /// changes the value the server receives.
        /// </summary>
        public void SendOauthLoginQuery(string token, string userId, string uid, SocialPlatformType socialPlatformType, string appsFlyerJsonConversionData, Action<bool> callback = null)
        {
            if (_request == null)
            {
                _request = new OauthLoginRequest()
                {
                    Parameters = new OauthLoginRequestParams()
                    {
                        Token = token,
                        SocialPlatformType = socialPlatformType.ToString(),
                        Id = userId,
                        Uid = uid,
                        AppsFlyerJsonConversionData = appsFlyerJsonConversionData
                    }
                };

                _callback = callback;
                SendRequest(_request, OnOauthLoginCompletedHandler);
            }
        }

        /// <summary>
        /// Reads OAuth results only on success; the callback receives the Ok flag either way.
        /// </summary>
        private void OnOauthLoginCompletedHandler()
        {
            // On failure nothing is read, so IsRequiredNickname keeps its previous value.
            bool isAuthorized = _request.Response.Ok;
            if (isAuthorized)
            {
                OauthLoginResults results = ((OauthLoginResponse)_request.Response).Result;
                Read(results);

                _request = null;
            }
            else
            {
                _request = null;
            }

            if (_callback != null)
            {
                _callback(isAuthorized);
            }

        }

        /// <summary>
        /// Sends whatever IDENTITY holds, without the empty check that the two get queries make.
        /// </summary>
        public void SendUpdateAccountQuery(string nickname, Action<bool> callback = null)
        {
            if (_request == null)
            {
                _request = new UpdateAccountRequest()
                {
                    Parameters = new UpdateAccountParams()
                    {
                        Identity = IDENTITY,
                        Nickname = nickname
                    }
                };

                _callback = callback;
                SendRequest(_request, OnUpdateAccountCompletedHandler);
            }
        }

        /// <summary>
        /// Reports only the Ok flag for the nickname update.
        /// </summary>
        private void OnUpdateAccountCompletedHandler()
        {
            bool isCompleted = _request.Response.Ok;
            if (isCompleted)
            {
                UpdateAccountResults results = ((UpdateAccountResponse)_request.Response).Result;
                // No reader in the chain handles UpdateAccountResults, so the chain reaches
                // GetAccountDsr and drops it; the data is not changed.
                Read(results);

                _request = null;
            }
            else
            {
                _request = null;
            }

            if (_callback != null)
            {
                _callback(isCompleted);
            }

        }

        /// <summary>
        /// The silver amount goes to the server unchanged; no sign or range check is made here.
        /// </summary>
        public void SendExchangeQuery(int silver, Action<bool> callback = null)
        {
            if (_request == null)
            {
                _request = new ExchangeRequest()
                {
                    Parameters = new ExchangeRequestParams()
                    {
                        Identity = IDENTITY,
                        Silver = silver
                    }
                };

                _callback = callback;
                SendRequest(_request, OnExchangeHandler);
            }
        }

        /// <summary>
        /// Handles the exchange reply. The flag is captured before _request is cleared, and it
        /// reaches the callback on both outcomes.
        /// </summary>
        private void OnExchangeHandler()
        {
            bool isExchanged = _request.Response.Ok;
            if (isExchanged)
            {
                ExchangeResult results = ((ExchangeResponse)_request.Response).Result;
                Read(results);

                _request = null;
            }
            else
            {
                _request = null;
            }

            if (_callback != null)
            {
                _callback(isExchanged);
            }

        }

        /// <summary>
        /// Sends the given application id together with IDENTITY, with no check of either value
        /// beforehand.
        /// </summary>
        public void SendRegistrationIdReceivedQuery(string applicationId, Action<bool> callback = null)
        {
            if (_request == null)
            {
                _request = new RegistrationIdReceivedRequest()
                {
                    Parameters = new RegistrationIdReceivedParams()
                    {
                        Identity = IDENTITY,
                        ApplicationId = applicationId
                    }
                };

                _callback = callback;
                SendRequest(_request, OnRegistrationIdReceivedCompletedHandler);
            }
        }

        private void OnRegistrationIdReceivedCompletedHandler()
        {
            bool isAuthorized = _request.Response.Ok;

            // The response body is not read; only the Ok flag is reported.
            _request = null;

            if (_callback != null)
            {
                _callback(isAuthorized);
            }

        }

        /// <summary>
        /// Takes the identity from Data.Identity rather than IDENTITY, and sends the purchase type
        /// as its enum member name.
        /// </summary>
        public void SendBuyShopItemQuery(string shopItemId, PurchaseTypeEnum purchaseType, Action<string> callback)
        {
            if (_request == null)
            {
                _request = new BuyShopItemRequest
                {
                    Parameters = new BuyShopItemRequestParams
                    {
                        Identity = Data.Identity,
                        ShopItemId = shopItemId,
                        PurchaseType = purchaseType.ToString()
                    }
                };
                _callbackWithString = callback;

                SendRequest(_request, OnBuyShopItemCompletedHandler);
            }
        }

        /// <summary>
        /// The callback receives a string only on success, so a caller waiting on it gets no signal
        /// when the purchase fails.
        /// </summary>
        private void OnBuyShopItemCompletedHandler()
        {
            var isRead = _request.Response.Ok;
            if (isRead)
            {
                BuyShopItemResults result = ((BuyShopItemResponse)_request.Response).Result;
                // BuyShopItemResults has no reader in the chain, so the item is not added to local
                // data here.
                Read(result);

                _request = null;

                if (_callbackWithString != null)
                {
                    // The callback gets the item id that the server returned, not the requested
                    // one.
                    _callbackWithString(result.ShopItemId);
                }
            }
            else
            {
                // On failure it only logs, and the caller's callback is never invoked.
                RequestBase request = _request;
                _request = null;
                // The log records the request's ToString rather than the response error.
                DebugManager.Log("OnBuyShopItemCompletedHandler failed: " + request.ToString());
            }
        }

        /// <summary>
        /// The silver amount goes into the Award parameter, and the weapons array is placed into
        /// the parameters as the same array reference.
        /// </summary>
        public void SendPvERewardQuery(int silver, WeaponBag[] weapons, Action<string> callback)
        {
            if (_request == null)
            {
                _request = new SetRewardRequest
                {
                    Parameters = new RewardRequestParams
                    {
                        Identity = Data.Identity,
                        Award = silver,
                        Weapons = weapons
                    }
                };
                // The handler passes null on success and the error message on failure.
                _callbackWithString = callback;

                SendRequest(_request, OnPvERewardCompletedHandler);
            }
        }

        /// <summary>
        /// Reports the reward outcome through a single string callback: null on success, the error
        /// message on failure.
        /// </summary>
        private void OnPvERewardCompletedHandler()
        {
            var isRead = _request.Response.Ok;
            if (isRead)
            {
                GetRewardResult result = ((GetRewardResponse)_request.Response).Result;
                // No reader in the chain handles GetRewardResult, so local currency is not updated
                // from this response.
                Read(result);

                _request = null;

                if (_callbackWithString != null)
                {
                    _callbackWithString(null);
                }
            }
            else
            {
                // A local copy keeps the response reachable after the field is cleared, so its
                // error message can still be passed to the callback.
                RequestBase request = _request;
                _request = null;
                DebugManager.Log("OnBuyShopItemCompletedHandler failed: " + request.ToString());
                if (_callbackWithString != null)
                {
                    _callbackWithString(request.Response.Error.Message);
                }
            }
        }

        /// <summary>
        /// Despite its name, this method sends the request; the callback receives the equipped list
        /// from the server, not the array passed in.
        /// </summary>
        public void ChangeEquippedItemsRequest(string[] equippedItems, Action<string[]> callback)
        {
            if (_request == null)
            {
                _request = new ChangeEquippedItemsRequest
                {
                    Parameters = new ChangeEquippedItemsRequestParams
                    {
                        Identity = Data.Identity,
                        EquippedItems = equippedItems
                    }
                };
                _callbackWithStringArray = callback;

                SendRequest(_request, OnChangeEquippedItemsHandler);
            }
        } 

        /// <summary>
        /// On success the server's list is handed back; on failure the caller's callback is not
        /// invoked.
        /// </summary>
        private void OnChangeEquippedItemsHandler()
        {
            var isRead = _request.Response.Ok;
            if (isRead)
            {
                ChangeEquippedItemsResults result = ((ChangeEquippedItemsResponse)_request.Response).Result;
                // No reader handles ChangeEquippedItemsResults; the local ActiveItems stay
                // unchanged.
                Read(result);

                _request = null;

                if (_callbackWithStringArray != null)
                {
                    // The server's EquippedItems is passed through as is, so it may differ from
                    // what was requested.
                    _callbackWithStringArray(result.EquippedItems);
                }
            }
            else
            {
                RequestBase request = _request;
                _request = null;
                DebugManager.Log("OnChangeEquippedItemsHandler failed: " + request.ToString());
            }
        }

        /// <summary>
        /// Sends a single weapon id with Data.Identity; the callback later receives the weapon the
        /// server reports.
        /// </summary>
        public void ChangeWeaponRequest(string equippedWeapon, Action<string> callback)
        {
            if (_request == null)
            {
                _request = new ChangeWeaponRequest
                {
                    Parameters = new ChangeWeaponRequestParams
                    {
                        Identity = Data.Identity,
                        Weapon = equippedWeapon,
                    }
                };
                _callbackWithString = callback;

                SendRequest(_request, OnChangeWeaponHandler);
            }
        }

        /// <summary>
        /// As with the equipment change, the callback runs only on success.
        /// </summary>
        private void OnChangeWeaponHandler()
        {
            var isRead = _request.Response.Ok;
            if (isRead)
            {
                ChangeWeaponResults result = ((ChangeWeaponResponse)_request.Response).Result;
                // No reader handles ChangeWeaponResults either; the local ActiveWeapons stay
                // unchanged.
                Read(result);

                _request = null;

                if (_callbackWithString != null)
                {
                    // Passes the server's weapon value, read from the lowercase weapon member of
                    // the result.
                    _callbackWithString(result.weapon);
                }
            }
            else
            {
                RequestBase request = _request;
                _request = null;
                // On failure only this log line is written; _callbackWithString keeps its value
                // until a later request replaces it.
                DebugManager.Log("OnChangeWeaponHandler failed: " + request.ToString());
            }
        }
    }
}
