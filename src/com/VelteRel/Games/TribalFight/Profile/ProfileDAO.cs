/*
 * Sends the profile and set-nickname web requests and passes their results to the base Read
 * method, using a reader chain of SetNicknameDsr wrapping GetProfileDsr. Both queries share one
 * _request and one _callback, so only one request can be in flight. A second call while busy, or
 * any call without an IDENTITY, returns without sending and without calling back. Each completion
 * handler reads the result only on success, clears _request, and then passes the response's ok
 * flag and error to the callback.
 */
using UnityEngine;
using System;

using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight;
using System.Security.Cryptography;

using com.VelteRel.Games.TribalFight.Profile.Data;
using com.VelteRel.Games.TribalFight.Profile.DataSourceReaders;
using com.VelteRel.Games.TribalFight.Profile.Web.GetData;
using com.VelteRel.Games.TribalFight.Profile.Web.SetNickname;
using Debug = com.VelteRel.Debug.DebugManager;

namespace com.VelteRel.Games.TribalFight.Profile
{
    public class ProfileDAO : DAOBase
    {
        // ---------------------------------------------------------------------
        //  PRIVATE
        // ---------------------------------------------------------------------
        private RequestBase _request;
        /// <summary>
        /// Callback for the request in flight; it is replaced by the next query's callback.
        /// </summary>
        private Action<bool, WebError> _callback;

        internal bool IsBusy
        {
            get
            {
                // Busy from the moment a query assigns _request until its completion handler
                // clears it.
                return _request != null;
            }
        }

        // ---------------------------------------------------------------------
        // 
        //  CONSTRUCTOR
        // 
        // ---------------------------------------------------------------------
        public ProfileDAO(IWebController webController) : base(new ProfileData(), webController, new SetNicknameDsr(new GetProfileDsr()))
        {
           
        }
        


        // ---------------------------------------------------------------------
        // 
        //  DAO override
        // 
        // ---------------------------------------------------------------------
        public ProfileData Data
        {
            get
            {
                return (ProfileData)base.Data;
            }
        }



        // ---------------------------------------------------------------------
        // 
        //  QUERIES
        //  Profile/profile
        // 
        // ---------------------------------------------------------------------
        public void SendGetAccountDataQuery(Action<bool, WebError> callback)
        {
            if (string.IsNullOrEmpty(IDENTITY))
            {
                return;
            }

            if (_request != null)
            {
                return;
            }

            _request = new GetProfileRequest()
            {
                Parameters = new IdentityParamsBase()
                {
                    Identity = IDENTITY
                }                
            };

            _callback = callback;

            this.SendRequest(_request, OnGetAccountDataCompletedHandler);
        }

        private void OnGetAccountDataCompletedHandler()
        {
            // The response is taken from the shared _request, so this relies on no other query
            // having replaced it before completion.
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                var response = (GetProfileResponse)_request.Response;
                // Only a successful result is passed to Read; on failure the profile data is not
                // touched.
                Read(response.Result);
            }

            // _request is cleared before the callback runs, so the callback can start another
            // query right away.
            _request = null;

            if (_callback != null)
            {
                _callback(ok, error);
            }           
        }

        // ---------------------------------------------------------------------
        // 
        //  QUERIES
        //  Profile/set_nickname
        // 
        // ---------------------------------------------------------------------
        public void SendSetNicknameQuery(string nickname, Action<bool, WebError> callback)
        {
            if (string.IsNullOrEmpty(IDENTITY))
            {
                return;
            }

            if (_request != null)
            {
                return;
            }

            _request = new SetNicknameRequest()
            {
                Parameters = new SetNicknameRequestParams()
                {
                    Identity = IDENTITY,
                    Nickname = nickname          
                }
            };

            _callback = callback;

            this.SendRequest(_request, OnSetNicknameCompletedHandler);
        }

        private void OnSetNicknameCompletedHandler()
        {
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                var response = (SetNicknameResponse)_request.Response;
                // The nickname result goes through the same Read path as the full profile result.
                Read(response.Result);
            }

            _request = null;

            if (_callback != null)
            {
                _callback(ok, error);
            }
        }
        
    }
}
