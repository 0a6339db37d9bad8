/*
 * Sends a ping through the web controller and stores the returned time in WebToolsData through the
 * PingDsr reader passed to the base class. Only one ping can be in flight: SendPing is ignored
 * while a request is pending, and the completion handler clears that request before it reports
 * success and error to the caller's callback.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight.WebTools;
using com.VelteRel.Games.TribalFight.WebTools.Data;
using com.VelteRel.Games.TribalFight.WebTools.DataSourceReaders;
using com.VelteRel.Games.TribalFight.WebTools.Ping;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.WebTools
{
	public class WebToolsDAO : DAOBase
	{
		private RequestBase _request;
		private Action<bool, WebError> _callback;

		public WebToolsDAO(IWebController webController)
			: base(new WebToolsData(), webController, new PingDsr())
		{
		}

		public WebToolsData Data
		{
			get
			{
				return (WebToolsData)base.Data;
			}
		}

		public void SendPing(Action<bool, WebError> callback)
		{
			// A second call made while a ping is pending returns without queuing, and its callback
			// is never invoked.
			if (this._request != null)
				return;
			this._request = new PingRequest()
			{
				Parameters = new IdentityParamsBase()
				{
					Identity = DAOBase.IDENTITY
				}
			};
			this._callback = callback;
			this.SendRequest(this._request, new Action(this.OnGetPingCompletedHandler));
		}

		private void OnGetPingCompletedHandler()
		{
			bool ok = this._request.Response.Ok;
			WebError error = this._request.Response.Error;
			// Only a successful reply is read into Data; on failure PingTime keeps its previous
			// value.
			if (ok)
				this.Read<PingResults>(((PingResponse)this._request.Response).Result, null);
			// The request is cleared before the callback runs, so the callback can start another
			// ping.
			this._request = null;
			if (this._callback == null)
				return;
			this._callback(ok, error);
		}
	}
}
