/*
 * Drives the player's session against the server: registration, login by uid, logout and OAuth
 * login each build a request, send it through the base class and, on success, hand the parsed
 * result to the inherited Read. Read works with the readers nested in the constructor. Only one
 * request may be pending at a time: _request doubles as the busy flag, and _callback holds the
 * caller's handler for that request. Each completion handler reads ok and error first, clears
 * _request and then invokes the callback, so a callback may start the next query.
 */
using System;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.GameSession.Web.Authorization;
using com.VelteRel.Games.TribalFight.GameSession.Web.Registration;
using com.VelteRel.Games.TribalFight.GameSession.Web.Logout;
using com.VelteRel.Games.TribalFight.GameSession.DataSourceReaders;
using com.VelteRel.Games.TribalFight.GameSession.Web.OauthLogin;
using com.VelteRel.Games.TribalFight.GameSession.Data;

namespace com.VelteRel.Games.TribalFight.GameSession
{
    public class GameSessionDAO : DAOBase
    {
        /// <summary>
        /// The pending request, or null when idle; every Send method checks it and every completion
        /// handler clears it.
        /// </summary>
        private RequestBase _request;
        private Action<bool, WebError> _callback;
        /// <summary>
        /// True from a Send call that passed its guard until just before that request's callback
        /// runs.
        /// </summary>
        internal bool IsBusy { get { return (_request != null); } }

        /// <summary>
        /// The data object is a fresh GameSessionData; the readers are nested so the logout reader
        /// wraps the authorization reader, which wraps the registration reader.
        /// </summary>
        public GameSessionDAO( IWebController webController )
            : base(
                new GameSessionData(),
                webController,
                new LogoutDsr( new AuthorizationDsr( new RegistrationDsr() ) )
            )
        { }

        /// <summary>
        /// Hides the base Data with its typed form; the cast holds because the constructor always
        /// passes a GameSessionData.
        /// </summary>
        new public GameSessionData Data { get { return (GameSessionData)base.Data; } }

        /// <param name="nickname">Ник игрока. Опционально.</param>
        public void SendRegisterQuery( string nickname, Action<bool, WebError> callback )
        {
            // A call made while another request is pending is dropped silently: nothing is sent
            // and this callback is never invoked.
            if (_request == null)
            {
                _request = new RegistrationRequest {
                    Parameters = new RegistrationRequestParams { Nickname = nickname },
                };

                _callback = callback;

                this.SendRequest( _request, OnRegisterCompletedHandler );
            }
        }

        private void OnRegisterCompletedHandler()
        {
            // Read here, before _request is cleared below, since both come from the pending
            // request.
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                RegistrationResult result = ((RegistrationResponse)_request.Response).Result;
                this.Read(result);
            }

            // Cleared before the callback so the callback sees IsBusy false and can send another
            // query at once.
            _request = null;

            if (_callback != null)
                _callback( ok, error );
        }

        public void SendAuthorizeQuery( Action<bool, WebError> callback=null )
        {
            if (_request == null)
            {
                // The uid is taken from Data at the moment of the call, not passed in by the
                // caller.
                _request = new AuthorizationRequest {
                    Parameters = new AuthorizationRequestParams { Uid = this.Data.Uid }    ,
                };

                _callback = callback;

                this.SendRequest( _request, OnAuthorizationCompletedHandler );
            }
        }
        
        private void OnAuthorizationCompletedHandler()
        {
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                AuthorizationResults result = ((AuthorizationResponse)_request.Response).Result;
                this.Read(result);
            }

            _request = null;

            if (_callback != null)
                _callback( ok, error );
        }
        
        public void SendLogoutQuery( Action<bool, WebError> callback )
        {
            // Needs a stored identity as well as an idle DAO; with IDENTITY null or empty nothing
            // is sent and the callback never runs.
            if (!string.IsNullOrEmpty(DAOBase.IDENTITY) && _request == null)
            {
                _request = new LogoutRequest {
                    Parameters = new IdentityParamsBase { Identity = DAOBase.IDENTITY }    ,
                };

                _callback = callback;

                this.SendRequest( _request, OnLogoutCompletedHandler );
            }
        }
        
        private void OnLogoutCompletedHandler()
        {
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                LogoutResult result = ((LogoutResponse)_request.Response).Result;
                this.Read(result);
            }

            _request = null;

            if (_callback != null)
                _callback( ok, error );
        }

        public void SendOauthLoginQuery( SocialType socialType, string token, bool link, Action<bool, WebError> callback )
        {
            if (_request == null)
            {
                // With link true the stored IDENTITY goes along; otherwise Identity is an empty
                // string. The provider is the enum member's name in lower case, so a member named
                // Abc is sent as "abc".
                _request = new OauthLoginRequest {
                    Parameters = new OauthLoginRequestParams {
                        Identity = (link == true)? DAOBase.IDENTITY : "",
                        Provider = Convert.ToString(socialType).ToLower(),
                        Token = token
                    }    ,
                };

                _callback = callback;

                this.SendRequest( _request, OnOauthLoginCompletedHandler );
            }
        }
        
        private void OnOauthLoginCompletedHandler()
        {
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;

            if (ok)
            {
                // The OAuth request declares RegistrationResponse as its response type, so the
                // same cast and result type as registration apply here.
                RegistrationResult result = ((RegistrationResponse)_request.Response).Result;
                this.Read(result);
            }

            _request = null;

            if (_callback != null)
                _callback( ok, error );
        }
    }
}
