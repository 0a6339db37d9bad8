/*
 * Sends one getEvents long-poll request at a time and stores the reply in a
 * NotificationEventQueue. A Send made while a request is pending is dropped together with its
 * callback. On completion the result is read into the queue on success, and the queue is cleared
 * on failure or on a missing response. The pending slot is then released, and the callback
 * receives the success flag and the error name or "none".
 */
using System;
using com.VelteRel.Notification.Data;
using com.VelteRel.Notification.DataSourceReader;
using com.VelteRel.Notification.Web.LongPolling;
using com.VelteRel.Web;
using com.VelteRel.Debug;

namespace com.VelteRel.Notification
{
    public class NotificationsDAO : DAOBase 
    {
        public new NotificationEventQueue Data
        {
            get{ return (NotificationEventQueue)base.Data; }
        }

		/// <summary>
		/// Initial capacity of the event queue.
		/// </summary>
		private const int _MAX_PENDING = 15;

        private NotificationRequest _request;
        private System.Action<bool, string> _callback;

        public NotificationsDAO(IWebController webController)
            : base(new NotificationEventQueue(_MAX_PENDING), webController, new NotificationEventDsr())
        {

        }

        public void Send(int ack, System.Action<bool, string> callback)
        {
			if (_request == null)
			{
				_request = new NotificationRequest()
				{
					Parameters = new NotificationRequestParams()
					{
						Ack = ack,
						Identity = DAOBase.IDENTITY
					}
				};

				// The callback is replaced only when a new request actually starts.
				_callback = callback;
                SendRequest(_request, OnCompletedNotificationRequestHandler);
			}
        }

        private void OnCompletedNotificationRequestHandler ()
        {
            if(_request != null && _request.Response != null)
            {
			    var completeOperation = _request.Response.Ok;
                if (completeOperation)
                {
                    if (_request.Response is NotificationResponse)
                    {
                        Read<NotificationResults>(((NotificationResponse)_request.Response).Result);
                    }
                }
                else
                {
                    Data.Clear();
                }

                // Kept in a local so the request slot is freed before the callback runs, which
                // lets the callback start the next poll instead of being dropped.
                var request = _request;
			    _request = null;

				DebugManager.Log("OnCompletedNotificationRequestHandler error = " + request.Response.Error);

                if (_callback != null)
                {
                    _callback(completeOperation, request.Response.Error != null ? request.Response.Error.Name : "none");
                }
            }
            else if (_request != null)
            {
                // A request with no response counts as a failure: the queue is emptied and the
                // callback gets false.
                Data.Clear();
                _request = null;

                DebugManager.Log("OnCompletedNotificationRequestHandler error = no response");

                if (_callback != null)
                {
                    _callback(false, "none");
                }
            }
        }

    }
}
