/*
 * Model over the player profile. It wraps a ProfileDAO, exposes its ProfileData, and turns the
 * DAO's single completion callback into separate success and failure events. GetData and
 * SetNickname each start one DAO query. When that query completes, one of the matching pair of
 * events is raised, if it has subscribers. IsBusy reports whether the DAO has a request in flight.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Profile
{
    public class Profile : ModelBase
    {
        public Profile(IWebController webController) : base(new ProfileDAO(webController))
        {

        }
        /// <summary>
        /// Casts the base DAO back to ProfileDAO; the constructor passes a ProfileDAO to the base.
        /// </summary>
        protected ProfileDAO Dao { get { return (ProfileDAO)base.Dao; } }


        public Data.ProfileData Data
        {
            get
            {
                return this.Dao.Data;
            }
        }

        // --------------------------------------------------
        //
        //  EVENTS
        //
        // --------------------------------------------------
        private Action _onData;
        /// <summary>
        /// The accessors store handlers in private delegate fields, because the class invokes them
        /// directly from the query callbacks.
        /// </summary>
        public event Action OnData
        {
            add
            {
                this._onData += value;
            }
            remove
            {
                this._onData -= value;
            }
        }

        private Action<WebError> _onDataFaild;
        public event Action<WebError> OnDataFaild
        {
            add
            {
                this._onDataFaild += value;
            }
            remove
            {
                this._onDataFaild -= value;
            }
        }

        private Action _onSetNickname;
        public event Action OnSetNickname
        {
            add
            {
                this._onSetNickname += value;
            }
            remove
            {
                this._onSetNickname -= value;
            }
        }

        private Action<WebError> _onSetNicknameFaild;
        public event Action<WebError> OnSetNicknameFaild
        {
            add
            {
                this._onSetNicknameFaild += value;
            }
            remove
            {
                this._onSetNicknameFaild -= value;
            }
        }


        // --------------------------------------------------
        //
        //  PROPERTIES
        //
        // --------------------------------------------------

        public bool IsBusy
        {
            get
            {
                // Also false when no DAO is present.
                return (this.Dao != null && this.Dao.IsBusy);
            }
        }

        // --------------------------------------------------
        //
        //  PUBLIC METHODS
        //
        // --------------------------------------------------
        public void SetNickname(string nickname)
        {
            // If the DAO has no identity or is already busy, it returns without calling back, so
            // neither nickname event fires for this call.
            Dao.SendSetNicknameQuery(nickname, (ok, error) =>
            {
                if (ok)
                {
                    if(_onSetNickname != null)
                    {
                        _onSetNickname();
                    }
                    return;
                }

                if(_onSetNicknameFaild != null)
                {
                    _onSetNicknameFaild(error);
                }
            });
        }

        public void GetData()
        {
            // The same silent return applies here: no identity or a request in flight means
            // neither data event fires.
            Dao.SendGetAccountDataQuery((ok, error) =>
            {
                if (ok)
                {
                    if (_onData != null)
                    {
                        _onData();
                    }
                    return;
                }

                if (_onDataFaild != null)
                {
                    _onDataFaild(error);
                }
            });
        }
    }
}
