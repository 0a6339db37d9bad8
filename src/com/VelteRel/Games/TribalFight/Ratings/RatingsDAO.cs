/*
 * Sends the global, list and single ratings queries through the base class and merges their
 * results into the RatingsList given to the constructor. The base class also gets a chain of
 * readers built from GetListDsr, SingleDsr and GlobalDsr, and Read uses it to copy each result
 * into the list. Each Send method stores its request and callback in the shared fields and sends
 * the request. The matching handler then reads the response, clears the request slot and invokes
 * the callback. The single _request field acts as the busy flag for all three queries.
 */
using UnityEngine;
using System;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight;
using System.Security.Cryptography;

using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Ratings.DataSourceReaders;

using com.VelteRel.Games.TribalFight.Rankings.Web.Global;
using com.VelteRel.Games.TribalFight.Rankings.Web.Single;
using com.VelteRel.Games.TribalFight.Ratings.Web.Single;
using com.VelteRel.Games.TribalFight.Ratings.Web.GetList;


namespace com.VelteRel.Games.TribalFight.Ratings
{
    /// <summary>
    /// Sends ratings requests one at a time over a single slot; a global, list or single query made
    /// while another is pending is dropped without a callback.
    /// </summary>
    class RatingsDAO : DAOBase
    {
        // ---------------------------------------------------------------------
        //  PRIVATE
        // ---------------------------------------------------------------------
        private RequestBase _request;
        /// <summary>
        /// Holds the caller's callback for the pending request; each Send overwrites it, and the
        /// handler calls it whether or not the response was ok.
        /// </summary>
        private Action<bool, WebError> _callback;

        // ---------------------------------------------------------------------
        // 
        //  CONSTRUCTOR
        // 
        // ---------------------------------------------------------------------
        public RatingsDAO(RatingsList list, IWebController webController) : base(list, webController, new GetListDsr(new SingleDsr(new GlobalDsr())))
        {
            
            

        }
        // ---------------------------------------------------------------------
        // 
        //  DAO override
        // 
        // ---------------------------------------------------------------------
        public RatingsList Data
        {
            get
            {
                // Casts base.Data to RatingsList; an object of another type would throw
                // InvalidCastException here.
                return (RatingsList)base.Data;
            }
        }

        // ---------------------------------------------------------------------
        // 
        //  QUERIES
        // 
        // ---------------------------------------------------------------------


        // > ratings/global
        public void SendGlobalQuery(Action<bool, WebError> callback)
        {
            // A non-null _request means any of the three queries is still in flight, so this call
            // returns without storing its callback.
            if (_request != null)
            {
                return;
            }

            // The request is kept in the field so the completion handler can read its Response
            // later.
            _request = new GlobalRequest()
            {
                Parameters = new IdentityParamsBase
                {
                    Identity = IDENTITY
                }
            };

            _callback = callback;

            // The handler takes no arguments and reaches the result only through _request.
            this.SendRequest(_request, OnGlobalCompletedHandler);
        }

        private void OnGlobalCompletedHandler()
        {
            // Ok and Error are captured first because _request is cleared before the callback
            // runs.
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                // This cast works only because this handler is attached only to a GlobalRequest.
                var response = (GlobalResponse)_request.Response;
                var results = response.Result;
                try
                {
                    // The finally clears the slot even if Read throws; the exception then
                    // propagates and the callback below is skipped.
                    Read(results);
                }
                finally
                {
                    _request = null;
                }
            }

            // Cleared before the callback so listeners can immediately issue the next query.
            _request = null;

            // On failure the list is left unchanged and the callback receives false together with
            // the error.
            if (_callback != null)
            {
                _callback(ok, error);
            }
        }

        // > ratings/list
        public void SendListQuery(Action<bool, WebError> callback = null)
        {
            if (_request != null)
            {
                return;
            }

            _request = new GetListRequest()
            {
                Parameters = new IdentityParamsBase
                {
                    Identity = IDENTITY
                }
            };

            _callback = callback;

            this.SendRequest(_request, OnGetListCompletedHandler);
        }

        private void OnGetListCompletedHandler()
        {
            // As in the global handler, the response fields are read before the slot is cleared.
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                // The cast relies on this handler being attached only to a GetListRequest.
                var response = (GetListResponse)_request.Response;
                var results = response.Result;
                try
                {
                    // If Read throws, the finally still frees the slot for the next query.
                    Read(results);
                }
                finally
                {
                    _request = null;
                }
            }

            _request = null;

            if (_callback != null)
            {
                // The callback is optional here, since SendListQuery defaults it to null.
                _callback(ok, error);
            }
        }

        // > ratings/single
        public void SendSingleQuery(CharacterType characterType, Action<bool, WebError> callback = null)
        {
            // Logs the pending request so that dropped single queries show up.
            com.VelteRel.Debug.DebugManager.Log("SendSingleQuery _request " + _request);
            if (_request != null)
            {
                return;
            }

            // Unlike the other two queries, this one sends the character type along with the
            // identity.
            _request = new SingleRequest()
            {
                Parameters = new SingleRequestParams()
                {
                    Identity = IDENTITY,
                    CharacterType = characterType
                }
            };

            _callback = callback;

            this.SendRequest(_request, OnSingleCompletedHandler);
        }

        private void OnSingleCompletedHandler()
        {
            // The response fields are captured before _request is set to null below.
            var ok = _request.Response.Ok;
            var error = _request.Response.Error;

            if (ok)
            {
                var response = (SingleResponse)_request.Response;
                var results = response.Result;
                try
                {
                    // Passes null as the second argument, while the other handlers call the
                    // one-argument Read.
                    base.Read(results, null);
                }
                finally
                {
                    _request = null;
                }
            }

            _request = null;

            if (_callback != null)
            {
                // Reports ok and error to the caller after the slot has been freed.
                _callback(ok, error);
            }
        }
    }
}
