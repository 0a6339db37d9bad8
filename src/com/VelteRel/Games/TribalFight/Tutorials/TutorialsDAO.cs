/*
 * Sends a finish request for one tutorial to the server. On success, the response's result goes to
 * the base class's Read, which uses the TutorialFinishDsr passed at construction, and the caller's
 * callback then receives the outcome.
 */
using System;
using com.VelteRel.Games.TribalFight.Tutorials.DataSourceReaders;
using com.VelteRel.Games.TribalFight.Tutorials.Web.Finish;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Tutorials
{
    public class TutorialsDAO : DAOBase
    {
	    private RequestBase _request;
	    private Action<bool, WebError> _callback;

        public TutorialsDAO(Tutorial data, IWebController webController) : 
            base(data, webController, new TutorialFinishDsr()) { }

        public void SendTutorialFinishQuery(string tutorialId, Action<bool, WebError> callback)
        {
            // While a request is pending, later calls are dropped and their callbacks never run.
            if (_request == null)
            {
                _request = new TutorialFinishRequest()
                {
                    Parameters = new TutorialFinishRequest.TutorialFinishRequestParams()
                    {
                        Identity = IDENTITY,
                        TutorialId = tutorialId
                    }
                };
                _callback = callback;
                SendRequest(_request, OnTutorialFinishCompletedHandler);
            }
        }

	    private void OnTutorialFinishCompletedHandler()
	    {
		    var isOk = _request.Response.Ok;
		    var error = _request.Response.Error;

		    if (isOk)
		    {
			    var response = (TutorialFinishResponse) _request.Response;
			    var results = response.Result;
			    // The result is read only when the response is Ok; the error is passed to the
			    // callback either way.
			    Read(results, null);
		    }
		    // Cleared before the callback runs, so the callback can start a new request.
		    _request = null;
		    if (_callback != null) _callback(isOk, error);
	    }
    }
}
