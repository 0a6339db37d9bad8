/*
 * Sends the collect-awards request and passes a successful result through the CollectAwardsDsr
 * handed to the base. Only one request can be in flight: SendCollectQuery does nothing while
 * _request is set, and the completion handler clears it before it calls back with the ok flag and
 * the error.
 */
using com.VelteRel.Debug;
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Games.TribalFight.Awards.Web.CollectAwards;
using com.VelteRel.Games.TribalFight.Awards.DataSourceReaders;

namespace com.VelteRel.Games.TribalFight.Awards
{
	internal class AwardsDAO : DAOBase
	{
		private RequestBase _request;
		private Action<bool, WebError> _callback;

		public AwardsDAO(Award data, IWebController webController) : base(data, webController, new CollectAwardsDsr())
		{
		}
		

		public void SendCollectQuery(Action<bool, WebError> callback)
		{
			// A second call made before completion is dropped, and its callback is never invoked.
			if (_request == null)
			{
				_request = new CollectAwardsRequest {Parameters = new IdentityParamsBase {Identity = IDENTITY}};

				_callback = callback;
				SendRequest(_request, OnCollectAwardsCompletedHandler);
			}
		}
		
		private void OnCollectAwardsCompletedHandler()
		{
			bool ok = _request.Response.Ok;
			WebError error = _request.Response.Error;

			if (ok)
			{
				CollectAwardsResults results = ((CollectAwardsResponse) _request.Response).Result;
				Read(results);
			}

			_request = null;
			if (_callback != null)
			{
				_callback(ok, error);
			}
		}
	}
}
