/*
 * Singleton that owns the RatingsList and, once Init gets a web controller, a RatingsDAO built
 * over that same list. GetGlobal, GetList and GetSingle each start a DAO query and raise the
 * matching event only on success. Failures are dropped without notice, and before Init succeeds
 * all three requests do nothing. ChangeUserName renames the stored ratings found under an old
 * name.
 */
using System;
using UnityEngine;

using com.VelteRel.Games.TribalFight.Rankings.Web;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Web;

using Debug = com.VelteRel.Debug.DebugManager;

namespace com.VelteRel.Games.TribalFight.Ratings
{
    public class RatingsManager : IData
    {
        private Action _onGlobal;
        public event Action OnGlobal
        {
            add
            {
                _onGlobal += value;
            }
            remove
            {
                _onGlobal -= value;
            }
        }

        private Action _onList;
        public event Action OnList
        {
            add
            {
                _onList += value;
            }
            remove
            {
                _onList -= value;
            }
        }

        private Action<CharacterType> _onSingle;
        public event Action<CharacterType> OnSingle
        {
            add
            {
                _onSingle += value;
            }
            remove
            {
                _onSingle -= value;
            }
        }
        /// <summary>
        /// Null until Init receives a non-null controller; each request method checks it before
        /// sending.
        /// </summary>
        private RatingsDAO _dao;


        // ---------------------------------------------------------------------
        // 
        //  SINGLETONE
        //
        // ---------------------------------------------------------------------
        private static RatingsManager _instance;
        /// <summary>
        /// Created on first access; the constructor is public, so a separately constructed instance
        /// would have its own list and no link to this one.
        /// </summary>
        public static RatingsManager I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RatingsManager();
                }
                return _instance;
            }
        }


        // ---------------------------------------------------------------------
        // 
        //  RATIN LIST
        // 
        // ---------------------------------------------------------------------
        public RatingsList Ratings { get; private set; }

        public RatingsManager()
        {
            this.Ratings = new RatingsList();
        }

        public void Init(IWebController webController)
        {
            // A null controller leaves any earlier DAO in place; a later call with a controller
            // replaces the DAO, still over the same Ratings list.
            if(webController == null)
            {
                return;
            }
            _dao = new RatingsDAO(this.Ratings, webController);           
        }

        // ---------------------------------------------------------------------
        // 
        //  1. Request ratings/global
        // 
        // ---------------------------------------------------------------------
        public void GetGlobal()
        {
            if (_dao != null)
            {
                // The error argument is ignored, so subscribers hear only of success.
                _dao.SendGlobalQuery((ok, error) =>
                {
                    if (ok)
                    {
                        if (_onGlobal != null)
                        {
                            _onGlobal();
                        }
                    }
                });
            }
        }

        // ---------------------------------------------------------------------
        // 
        //  2. Request ratings/list
        // 
        // ---------------------------------------------------------------------
        public void GetList()
        {
            if (_dao != null)
            {
                // The list reply is not merged by GlobalDsr, whose constructor names only
                // GlobalRatingResults.
                _dao.SendListQuery((ok, error) =>
                {
                    if (ok)
                    {
                        if (_onList != null)
                        {
                            _onList();
                        }
                    }
                });
            }
        }

        // ---------------------------------------------------------------------
        // 
        //  3. Request ratings/single
        // 
        // ---------------------------------------------------------------------
        public void GetSingle(CharacterType characterType)
        {
            if (_dao != null)
            {
                _dao.SendSingleQuery(characterType, (ok, error) =>
                {
                    if (ok)
                    {
                        if (_onSingle != null)
                        {
                            // The requested type is captured by the lambda and passed on, so
                            // subscribers know which character's rating arrived.
                            _onSingle(characterType);
                        }
                    }
                });
            }
        }

        // ---------------------------------------------------------------------
        // 
        //  EVENTS HANDLERS
        // 
        // ---------------------------------------------------------------------
        internal void ChangeUserName(string userNameFrom, string userNameTo)
        {
            // Every entry that Ratings.Get returns for the old name is renamed, e.g. a player
            // rated with several characters.
            var ratings = Ratings.Get(userNameFrom);
            foreach (var rating in ratings)
            {
                rating.ChangeUserName(userNameTo);
            }
        }
    }
}
