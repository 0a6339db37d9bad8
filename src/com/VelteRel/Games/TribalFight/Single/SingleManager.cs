/*
 * Single-mode entry point, shared through the lazily created instance I. Init must run first with
 * a non-null web controller; until then GetProgress, StartBattle and FinishBattle do nothing. Each
 * call forwards to SingleDAO and turns its (ok, error) callback into either a success event or the
 * matching failed event. Success events carry the award or progress read from the shared
 * SingleData, and failed events carry the WebError. A call that the DAO drops because another
 * request is pending raises no event at all.
 */
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Single.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Single
{
    public class SingleManager
    {
        private static SingleManager _instance;

        public static SingleManager I
        {
            get { return _instance ?? (_instance = new SingleManager()); }
        }

        /// <summary>
        /// The backing delegates are null until the first subscription, which is why each callback
        /// checks for null before invoking.
        /// </summary>
        public event Action<SingleProgressData> OnProgress
        {
            add { _onProgress += value; }

            remove { _onProgress -= value; }
        }

        public event Action<WebError> OnProgressFaild
        {
            add { _onProgressFaild += value; }

            remove { _onProgressFaild -= value; }
        }

        public event Action OnStartBattle
        {
            add { _onStartBattle += value; }

            remove { _onStartBattle -= value; }
        }

        public event Action<WebError> OnStartBattleFaild
        {
            add { _onStartBattleFaild += value; }

            remove { _onStartBattleFaild -= value; }
        }

        public event Action<Award, SingleProgressData> OnFinishBattle
        {
            add { _onFinishBattle += value; }

            remove { _onFinishBattle -= value; }
        }

        public event Action<WebError> OnFinishBattleFaild
        {
            add { _onFinishBattleFaild += value; }

            remove { _onFinishBattleFaild -= value; }
        }


        private Action<SingleProgressData> _onProgress;
        private Action<WebError> _onProgressFaild;
        private Action _onStartBattle;
        private Action<WebError> _onStartBattleFaild;
        private Action<Award, SingleProgressData> _onFinishBattle;
        private Action<WebError> _onFinishBattleFaild;
        private SingleDAO _dao;
        /// <summary>
        /// Created once here and handed to every SingleDAO, so the state survives a second Init.
        /// </summary>
        private SingleData _data;

        private SingleManager()
        {
            _data = new SingleData();
        }

        /// <summary>
        /// True while a started battle waits for its finish; FinishBattle is dropped otherwise.
        /// </summary>
        public bool HasBattle
        {
            get { return !string.IsNullOrEmpty(_data.BattleId); }
        }

        public void Init(IWebController webController)
        {
            if (webController == null) return;

            // Calling Init again replaces the DAO but keeps _data, so a held battle id carries
            // over.
            _dao = new SingleDAO(webController, _data);
        }

        public void GetProgress()
        {
            if (_dao != null)
            {
                _dao.SendProgressQuery((ok, error) =>
                {
                    if (ok && _onProgress != null)
                    {
                        // This is the Progress of the data the DAO was built with, as just updated
                        // by the init reader.
                        _onProgress(_dao.Data.Progress);
                    }

                    if (!ok && _onProgressFaild != null)
                    {
                        _onProgressFaild(error);
                    }
                });
            }
        }

        public void StartBattle(Character character)
        {
            // A null character ends the call before any request is sent or any event is raised.
            if (character == null) return;

            if (_dao != null)
            {
                _dao.SendStartBattleQuery(character.Type, (ok, error) =>
                {
                    if (ok && _onStartBattle != null)
                    {
                        _onStartBattle();
                    }

                    if (!ok && _onStartBattleFaild != null)
                    {
                        _onStartBattleFaild(error);
                    }
                });
            }
        }

        public void FinishBattle(bool winner)
        {
            if (_dao != null)
            {
                _dao.SendFinishBattleQuery(winner, (ok, error) =>
                {
                    if (ok && _onFinishBattle != null)
                    {
                        // Award and progress both come from the finish reader; progress keeps its
                        // earlier value if the response had none.
                        _onFinishBattle(_dao.Data.Award, _dao.Data.Progress);
                    }

                    if (!ok && _onFinishBattleFaild != null)
                    {
                        _onFinishBattleFaild(error);
                    }
                });
            }
        }

        /// <summary>
        /// Clearing the id without a server call lets StartBattle send again and makes FinishBattle
        /// a no-op until the next start.
        /// </summary>
        public void Reset()
        {
            _data.BattleId = null;
        }
    }
}
