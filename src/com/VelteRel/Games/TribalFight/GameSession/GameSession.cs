/*
 * Provides one shared entry point for registration, social login, authorization and logout. Each
 * request is passed to a GameSessionDAO, and the DAO's (ok, error) reply is turned into one of six
 * events: a success event, or a failure event carrying the WebError. Init must first be called
 * with a non-null controller; until then every request method returns without doing anything and
 * no event fires. Handlers are stored in private delegates behind explicit add and remove
 * accessors, and each is null-checked before it is raised.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.GameSession.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.GameSession
{
    public class GameSession
    {
        public event Action OnRegistred
        {
            add
            {
                _onRegistred += value;
            }
            remove
            {
                _onRegistred -= value;
            }
        }
        
        public event Action<WebError> OnRegistreFaild
        {
            add
            {
                _onRegistreFaild += value;
            }
            remove
            {
                _onRegistreFaild -= value;
            }
        }
        
        public event Action OnAuthorized
        {
            add
            {
                _onAuthorized += value;
            }
            remove
            {
                _onAuthorized -= value;
            }
        }
        
        public event Action<WebError> OnAuthorizedFaild
        {
            add
            {
                _onAuthorizedFaild += value;
            }
            remove
            {
                _onAuthorizedFaild -= value;
            }
        }
        
        public event Action OnLogout
        {
            add
            {
                _onLogout += value;
            }
            remove
            {
                _onLogout -= value;
            }
        }
        
        public event Action<WebError> OnLogoutFaild
        {
            add
            {
                _onLogoutFaild += value;
            }
            remove
            {
                _onLogoutFaild -= value;
            }
        }
        
        private Action _onRegistred;
        private Action<WebError> _onRegistreFaild;

        private Action _onAuthorized;
        private Action<WebError> _onAuthorizedFaild;

        private Action _onLogout;
        private Action<WebError> _onLogoutFaild;
        
        private static GameSession _instance;
        private GameSessionDAO _dao;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static GameSession I
        {
            get
            {
                if(_instance == null) _instance = new GameSession();
                return _instance;
            }
        }

        public void Init(IWebController webController)
        {
            if (webController == null) return;
            
            // Each call with a controller builds a new DAO, replacing any earlier one.
            _dao = new GameSessionDAO(webController);
        }

        public GameSessionData Data
        {
            // Reads _dao without a null check, so it needs Init to have succeeded.
            get { return _dao.Data; }
        }

        public bool IsBusy
        {
            get { return _dao != null && _dao.IsBusy; }
        }

        public void Register(string nickname)
        {
            if (_dao != null) _dao.SendRegisterQuery(nickname, (ok, error) =>
            {
                if (ok) {
                    // Nickname registration sets the social login type to None whether it succeeds
                    // or fails.
                    _dao.Data.UseSocial = SocialType.None;
                    if (_onRegistred != null) _onRegistred();
                }
                if (!ok)
                {
                    DebugManager.Log("Register p1 ok = " + ok + " error = " + error);
                    _dao.Data.UseSocial = SocialType.None;
                    if (_onRegistreFaild != null) _onRegistreFaild(error);
                }
            });
        }

        public void Register(SocialType socialType, string token, bool link)
        {
            // link picks the event pair: true reports through the registration events, false
            // through the authorization events; for example, a failed call with link false raises
            // OnAuthorizedFaild.
            if (_dao != null) _dao.SendOauthLoginQuery(socialType, token, link, (ok, error) =>
            {
                if (ok) {
                    // Only a successful call records socialType; a failure falls back to
                    // SocialType.None.
                    _dao.Data.UseSocial = socialType;
                    if (link && _onRegistred != null) _onRegistred();
                    if (!link && _onAuthorized != null) _onAuthorized();
                }
                if (!ok)
                {
                    _dao.Data.UseSocial = SocialType.None;
                    if (link && _onRegistreFaild != null) _onRegistreFaild(error);
                    if (!link && _onAuthorizedFaild != null) _onAuthorizedFaild(error);
                }
            });
        }

        public void Authorize()
        {
            if (_dao != null)
                _dao.SendAuthorizeQuery((ok, error) =>
                {
                    if (ok)
                    {
                        // Unlike Register, Authorize and Logout leave UseSocial untouched here and
                        // only relay the result.
                        if (_onAuthorized != null)
                            _onAuthorized();
                    }
                    else if (_onAuthorizedFaild != null)
                        _onAuthorizedFaild(error);
                });
        }

        public void Logout()
        {
            if (_dao != null)
                _dao.SendLogoutQuery((ok, error) =>
                {
                    if (ok)
                    {
                        if (_onLogout != null)
                            _onLogout();
                    }
                    else if (_onLogoutFaild != null)
                        _onLogoutFaild(error);
                });
        }
    }
}
