/*
 * Sends a version check request and reads its result into SessionsData. Only one check can be in
 * flight: the request field stays set until the handler clears it, and any call made meanwhile is
 * silently ignored, with its callback never invoked.
 */
using System;

using com.VelteRel.Web;
using com.VelteRel.Sessions.Web;
using com.VelteRel.Sessions.Web.CheckVersion;
using com.VelteRel.Sessions.DataSourceReaders;
using com.VelteRel.Sessions.Data;

namespace com.VelteRel.Sessions
{
	public class SessionsDAO : DAOBase
	{
		private RequestBase _request = null;
		private Action<bool> _callback;

		public SessionsDAO (IWebController webController) : base(new SessionsData(), webController, new CheckVersionDsr())
		{
		}

		public new SessionsData Data
		{
			get { return (SessionsData)base.Data; }
		}

		public void SendCheckVersionQuery(string version, Action<bool> callback = null)
		{
			if(_request == null)
			{
				_request = new CheckVersionRequest()
				{
					Parameters = new CheckVersionRequestParams()
					{
						Version = version
					}
				};

				_callback = callback;
				SendRequest(_request, OnCheckVersionHandler);
			}
		}

		private void OnCheckVersionHandler()
		{
			bool flag = _request.Response.Ok;

			if (flag)
			{
				// On success the result is read before the callback gets true; on failure nothing
				// is read and the callback gets false.
				Read<CheckVersionResult>(((CheckVersionResponse)_request.Response).Result);
				_request = null;
			}
			else {
				_request = null;
			}

			if(_callback != null)
				_callback(flag);
		}
	}
}
