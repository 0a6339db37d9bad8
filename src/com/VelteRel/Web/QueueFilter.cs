/*
 * Sends requests to the inner controller one at a time; while one is in flight, new requests wait
 * in a first-in, first-out queue. Each sent request's Completed is wrapped so the caller's
 * callback runs first. Then the busy flag clears and the next queued request is sent.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.Web
{
	public class QueueFilter : IWebController
	{
		private readonly IWebController _webController;
		private readonly Queue<RequestBase> _requests = new Queue<RequestBase>();
		private bool _isWorking;

		public QueueFilter(IWebController webController)
		{
			_webController = webController;
		}

		public void SendRequest(RequestBase request)
		{
			if (_isWorking)
			{
				_requests.Enqueue(request);
				return;
			}

			SendNow(request);
		}

		private void SendNow(RequestBase request)
		{
			if (_isWorking)
				throw new InvalidOperationException("Attempted to sen parallel request.");

			var completed = request.Completed;

			request.Completed = () => { RequestCompleted(request, completed); };

			_webController.SendRequest(request);

			_isWorking = true;
		}

		private void RequestCompleted(RequestBase request, Action callback)
		{
			if (callback != null)
				callback();

			// Cleared only after the callback, so a request sent from within the callback is
			// queued and goes out next.
			_isWorking = false;

			if (_requests.Count > 0)
			{
				var nextRequest = _requests.Dequeue();

				SendNow(nextRequest);
			}
		}
	}
}
