/*
 * Wraps six asynchronous fight actions (init, reroll, start, finish, revenge, challenge) as server
 * requests that share one pending slot and one callback slot. Each Send method builds its request
 * from IDENTITY plus its arguments or values already held in Data, then passes a matching
 * completion handler to SendRequest. Every handler reads Ok and Error from the response, merges
 * the typed result through Read only on success, clears the pending request and then invokes the
 * stored callback. Reroll, start and finish take FightId from Data, so they rely on an earlier
 * reply having filled it.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.AsynchPvP.DataSourceReaders;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Finish;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Revenge;
using com.VelteRel.Web;
using System;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Start;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Challenge;

namespace com.VelteRel.Games.TribalFight.AsynchPvP
{

	/// <summary>
	/// Allows one request in flight at a time; a call made while another is pending is dropped and
	/// its callback never runs.
	/// </summary>
	public class AsynchPvPDAO: DAOBase
	{

		/// <summary>
		/// Doubles as the busy flag: each Send method checks it for null, and each completion
		/// handler sets it back to null.
		/// </summary>
		private RequestBase _request;
		/// <summary>
		/// A call rejected while busy does not overwrite this, so the pending request's own
		/// callback still runs when its reply arrives.
		/// </summary>
		private Action<bool, WebError> _callback;


		/// <summary>
		/// Responses pass through a chain of readers (finish, reroll, init) that fill the shared
		/// AsynchPvPData.
		/// </summary>
		public AsynchPvPDAO(IWebController webController): 
		base(new AsynchPvPData(), webController, new AsyncPvPFinishDsr(
				new AsyncPvPRerollDsr(new AsyncPvPInitDsr())
			)
		){
		}


		/// <summary>
		/// Hides the base property with the concrete type; the cast holds because the constructor
		/// always passes an AsynchPvPData.
		/// </summary>
		public new AsynchPvPData Data
		{
			get { return (AsynchPvPData) base.Data; }
		}


		public void SendInitQuery(CharacterType characterType, CharacterType characterOpponent, bool isTutorial, Action<bool, WebError> callback)
		{
			if (_request == null) {
				_request = new AsynchPvPInitRequest() {
					Parameters = new AsynchPvPInitRequestParams{
						Identity = IDENTITY,
						Character = characterType,
						CharacterOpponent = characterOpponent,
                        IsTutorial = isTutorial
					}
				};
				// The callback is stored per DAO, which works only because requests never overlap.
				_callback = callback;
				SendRequest(_request, OnInitCompletedHandler);
			}
		}


		/// <summary>
		/// Reads the reply before clearing _request, and clears it before the callback so the
		/// callback can send the next request.
		/// </summary>
		private void OnInitCompletedHandler()
		{
			var ok = _request.Response.Ok;
			var error = _request.Response.Error;

			if (ok) { 
				// The cast must match the response type of the request sent; only successful
				// replies are merged into Data.
				var results = ((AsynchPvPInitResponse)_request.Response).Result;
				Read(results);
			}

			_request = null;

			if (_callback != null) 
                _callback(ok, error);
		}


		/// <summary>
		/// No character is sent; the fight to reroll is named only by the FightId currently in
		/// Data.
		/// </summary>
		public void SendRerollQuery(bool isTutorial, Action<bool, WebError> callback)
		{
			if (_request == null) {
				_request = new AsynchPvPRerollRequest() {
					Parameters = new AsynchPvPFightIdRequestParams {
						Identity = IDENTITY,
						FightId = Data.FightId,
                        IsTutorial = isTutorial
                    }
				};
				_callback = callback;
				SendRequest(_request, OnRerollCompletedHandler);
			}
		}


		/// <summary>
		/// Follows the same read, merge, clear, call back order as the init handler, casting to the
		/// reroll response type.
		/// </summary>
		private void OnRerollCompletedHandler()
		{
			var ok = _request.Response.Ok;
			var error = _request.Response.Error;

			if (ok) { 
				var results = ((AsynchPvPRerollResponse)_request.Response).Result;
				Read(results);
			}

			_request = null;

			if (_callback != null) _callback(ok, error);
		}
		

		/// <summary>
		/// BrutalReward is read from Data at call time, so it must be set before Start is called
		/// for the server to see it.
		/// </summary>
		public void SendStartQuery(Action<bool, WebError> callback)
		{
			if (_request == null) {
				_request = new AsynchPvPStartRequest() {
					Parameters = new AsynchPvPFightIdRequestParams {
						Identity = IDENTITY,
                        FightId = Data.FightId,
                        IsBrutalReward = Data.BrutalReward
                    }
				};
				_callback = callback;
				SendRequest(_request, OnStartCompletedHandler);
			}
		}


		private void OnStartCompletedHandler()
		{
			var ok = _request.Response.Ok;
			var error = _request.Response.Error;

			if (ok) { 
				var results = ((AsynchPvPStartResponse)_request.Response).Result;
				Read(results);
			}

			_request = null;

			if (_callback != null) _callback(ok, error);
		}


		/// <summary>
		/// FightId and BrutalReward are taken from Data when this is called, not when the reply
		/// arrives; win is passed through unchanged.
		/// </summary>
		public void SendFinishQuery(bool win, Action<bool, WebError> callback)
		{
			if (_request == null) {
				_request = new AsynchPvPFinishRequest() {
					Parameters = new AsynchPvPFinishRequestParams{ 
						Identity = IDENTITY,
						FightId = Data.FightId,
                        Win = win,
                        IsBrutalReward = Data.BrutalReward
                    }
				};
				_callback = callback;
				SendRequest(_request, OnFinishCompletedHandler);
			}
		}


		private void OnFinishCompletedHandler()
		{
			var ok = _request.Response.Ok;
			var error = _request.Response.Error;

			if (ok) {
                var results = ((AsynchPvPFinishResponse)_request.Response).Result;
				Read(results);
			}

			_request = null;

            if (_callback != null) _callback(ok, error);
		}


        /// <summary>
        /// Unlike reroll, start and finish, the fight id comes from the caller rather than from
        /// Data.
        /// </summary>
        public void SendRevengeQuery(string fightId, CharacterType characterType, Action<bool, WebError> callback)
		{
			if (_request == null) {
				_request = new AsynchPvPRevengeRequest() {
					Parameters = new AsynchPvPRevengeRequestParams{ 
						Identity = IDENTITY,
						FightId = fightId,
                        CharacterType = characterType
                    }
				};
				_callback = callback;
				SendRequest(_request, OnRevengeCompletedHandler);
			}
		}


		private void OnRevengeCompletedHandler()
		{
			var ok = _request.Response.Ok;
			var error = _request.Response.Error;

			if (ok) {
                var results = ((AsynchPvPRevengeResponse)_request.Response).Result;
				Read(results);
			}

			_request = null;

            if (_callback != null) _callback(ok, error);
		}


        /// <summary>
        /// No fight id is sent; the server is given only the two character types.
        /// </summary>
        public void SendChallengeQuery(CharacterType character, CharacterType characterOpponent, Action<bool, WebError> callback)
        {
            if (_request == null)
            {
                _request = new AsynchPvPChallengeRequest()
                {
                    Parameters = new AsynchPvPChallengeRequestParams
                    {
                        Identity = IDENTITY,
                        Character = character,
                        CharacterOpponent = characterOpponent
                    }
                };
                _callback = callback;
                SendRequest(_request, OnChallengeCompletedHandler);
            }
        }


        /// <summary>
        /// On failure Data is left untouched and only the error reaches the callback.
        /// </summary>
        private void OnChallengeCompletedHandler()
        {
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                var results = ((AsynchPvPChallengeResponse)_request.Response).Result;
                Read(results);
            }

            _request = null;

            if (_callback != null) _callback(ok, error);
        }



    }
}
