/*
 * Sends the single-mode init, start and finish requests and folds their responses into one
 * SingleData through a chain of readers, one for each response type. Only one request may be
 * pending: _request doubles as the busy flag, and a call made while it is set is dropped without
 * its callback running. Start is sent only when no battle id is held and finish only when one is,
 * so the order is start, then finish. The finish parameters send back the id from the start
 * response.
 */
using System;
using com.VelteRel.Games.TribalFight.Single.DataSourceReaders;
using com.VelteRel.Games.TribalFight.Single.Data;
using com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle;
using com.VelteRel.Games.TribalFight.Single.Web.SingleProgress;
using com.VelteRel.Games.TribalFight.Single.Web.SingleStartBattle;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Single
{
    class SingleDAO : DAOBase
    {
        /// <summary>
        /// Typed view of the base data; the constructor only passes a SingleData.
        /// </summary>
        public SingleData Data
        {
            get { return (SingleData) base.Data; }
        }

        /// <summary>
        /// Non-null while a request is in flight; the completion handlers clear it.
        /// </summary>
        private RequestBase _request;
        /// <summary>
        /// Shared by all three queries, which works because at most one request is pending.
        /// </summary>
        private Action<bool, WebError> _callback;

        /// <summary>
        /// Each reader in the chain acts only on its own results type, so one Read call serves all
        /// three responses.
        /// </summary>
        public SingleDAO(IWebController webController, SingleData data) : base(data, webController,
            new SingleFinishBattleDsr(new SingleStartBattleDsr(new SingleProgressDsr())))
        {
        }

        public void SendProgressQuery(Action<bool, WebError> callback)
        {
            if (_request == null)
            {
                _request = new SingleProgressRequest()
                {
                    Parameters = new IdentityParamsBase()
                    {
                        Identity = IDENTITY
                    }
                };
                _callback = callback;
                SendRequest(_request, OnProgressCompletedHandler);
            }
        }

        public void SendStartBattleQuery(CharacterType characterType, Action<bool, WebError> callback)
        {
            // An empty BattleId means no battle is open, so a second start before a finish or
            // Reset is dropped.
            if (_request == null && string.IsNullOrEmpty(Data.BattleId))
            {
                _request = new SingleStartBattleRequest()
                {
                    Parameters = new SingleStartBattleRequestParams()
                    {
                        Identity = IDENTITY,
                        Character = characterType.ToString()
                    }
                };
                _callback = callback;
                SendRequest(_request, OnStartBattleCompletedHandler);
            }
        }

        public void SendFinishBattleQuery(bool winner, Action<bool, WebError> callback)
        {
            // Requires the id from a successful start, which is sent back as battle_id.
            if (_request == null && !string.IsNullOrEmpty(Data.BattleId))
            {
                _request = new SingleFinishBattleRequest()
                {
                    Parameters = new SingleFinishBattleRequestParams()
                    {
                        Identity = IDENTITY,
                        BattleId = Data.BattleId,
                        Winner = winner
                    }
                };
                _callback = callback;
                SendRequest(_request, OnFinishBattleCompletedHandler);
            }
        }

        private void OnProgressCompletedHandler()
        {
            // The response is read only on success; on failure SingleData keeps its earlier
            // values.
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                var result = ((SingleProgressResponse) _request.Response).Result;
                Read(result);
            }

            // Cleared before the callback runs, so the callback can send the next query without it
            // being dropped.
            _request = null;
            if (_callback != null)
            {
                _callback(ok, error);
            }
        }

        private void OnStartBattleCompletedHandler()
        {
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                var result = ((SingleStartBattleResponse) _request.Response).Result;
                // Reading the start result stores the new battle id.
                Read(result);
            }

            _request = null;
            if (_callback != null)
            {
                _callback(ok, error);
            }

        }

        private void OnFinishBattleCompletedHandler()
        {
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                var result = ((SingleFinishBattleResponse)_request.Response).Result;
                // Reading the finish result clears the battle id and updates the award and
                // progress.
                Read(result);
            }

            _request = null;
            if (_callback != null)
            {
                _callback(ok, error);
            }
        }
    }
}
