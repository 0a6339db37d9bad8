/*
 * Fetches the player's inbox notifications. SendGetMessagesQuery sends a get request tagged with
 * the shared DAOBase.IDENTITY. On success the completion handler hands the parsed result to the
 * inherited Read, set up with a GetMessagesDsr, and then reports ok and error to the caller. As in
 * the session DAO, _request marks a pending call, so overlapping queries are dropped.
 */
using System;
using com.VelteRel.Web;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.InBox.Data;
using com.VelteRel.Games.TribalFight.InBox.DataSourceReaders;
using com.VelteRel.Games.TribalFight.InBox.Web.GetMessages;

namespace com.VelteRel.Games.TribalFight.InBox
{
    class InBoxDAO : DAOBase
    {
        private RequestBase _request;
        private Action<bool, WebError> _callback;
        
        /// <summary>
        /// The Messages object comes from the caller, so the results read land in data the caller
        /// already holds.
        /// </summary>
        public InBoxDAO( Data.Messages data, IWebController webController )
            : base(
                data,
                webController,
                new GetMessagesDsr()
            )
        { }
        
        public void SendGetMessagesQuery( Action<bool, WebError> callback )
        {
            // While a request is pending the call is ignored and its callback never runs.
            if (_request == null)
            {
                _request = new GetMessagesRequest {
                    Parameters = new IdentityParamsBase { Identity = DAOBase.IDENTITY }    ,
                };
                
                _callback = callback;
                
                this.SendRequest( _request, OnGetMessagesCompletedHandler );
            }
        }
        
        private void OnGetMessagesCompletedHandler()
        {
            bool ok = _request.Response.Ok;
            WebError error = _request.Response.Error;
            
            if (ok)
            {
                GetMessagesResults result = ((GetMessagesResponse)_request.Response).Result;
                this.Read(result);
            }
            
            // Cleared before the callback so the callback can start another fetch.
            _request = null;
            
            if (_callback != null)
                _callback( ok, error );
        }
    }
}
