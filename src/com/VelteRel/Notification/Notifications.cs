/*
 * Runs the long-polling loop for notifications. Send starts a request with the current ack, and
 * each completed request other than an authentication failure immediately starts the next one. An
 * extrapolator serving as a timeout timer is restarted before each request, and when it completes
 * a new request is attempted with the queue's Num. UpdateValueExtrapolator has to be called to
 * advance that timer. Listeners hear of new events through OnGotNotifications and of rejected
 * credentials through OnAuthenticationFailure.
 */
using System;
using com.VelteRel.Web;
using com.VelteRel.Extrapolator;
using com.VelteRel.Notification.Data;

namespace com.VelteRel.Notification
{
    public class Notifications : ModelBase
    {
        /// <summary>
        /// The ack sent after a failed request or a timeout, in place of the queue counter.
        /// </summary>
        private const int _START_ACK_VALUE = -1;
        private const int LP_TIMEOUT_DEFAULT = 20;

        private readonly int _lpTimeOut = LP_TIMEOUT_DEFAULT;
        private int _ack = _START_ACK_VALUE;

        private Action _onGotNotifications;
        public event Action OnGotNotifications
        {
            add {
                _onGotNotifications += value;
            }
            remove {
                _onGotNotifications -= value;
            }
        }

        private Action _onAuthenticationFailure;
        public event Action OnAuthenticationFailure 
        {
            add {
                _onAuthenticationFailure += value;
            }
            remove {
                _onAuthenticationFailure -= value;
            }
        }

        private Extrapolator.Extrapolator _time;

        private bool _isAuthenticationFailure;

        public Notifications(int lpTimeout, IWebController webController)
            :base(new NotificationsDAO(webController))

        {
            _lpTimeOut = lpTimeout;
            _ack = _START_ACK_VALUE;
            // The timer is built with the same timeout value as the poll.
            _time = new Extrapolator.Extrapolator(_lpTimeOut);
            _isAuthenticationFailure = false;
        }

        public void Reset()
        {
            // Clears the flag that makes SendRequest do nothing.
            _isAuthenticationFailure = false;
        }

        public void Send()
        {
            SendRequest(_ack);
        }

        protected new NotificationsDAO Dao
        {
            get { return (NotificationsDAO)(base.Dao); }
        }
		
		public NotificationEventQueue Data
        {
			get{ return Dao.Data; }
        }

        private void SendRequest(int ack)
        {
            if(!_isAuthenticationFailure)
            {
                StartTime();
			    Dao.Send(ack, OnNotificationCompletedHandler);
            }
        }

        private void StartTime()
        {
            try
            {
                // Removing the handler before adding it keeps a single subscription, even though
                // this runs before every request.
                _time.OnCompleted -= OnCompletedTime;
            }
            catch(Exception)
            {
                throw;
            }
            _time.OnCompleted += OnCompletedTime;
            _time.Reset();
            _time.Start();
        }

        private void OnCompletedTime()
        {
            _ack = _START_ACK_VALUE;
            // StartTime still restarts the timer, but NotificationsDAO.Send drops this call while
            // an earlier request is pending.
            SendRequest(Data.Num);
        }

        private void OnNotificationCompletedHandler (bool ok, string error)
        {
            switch (error) {
                case "api.authenticationFailure":
                    // Stops the timer and sends nothing more, so the loop stays ended until Send
                    // is called again.
                    _time.Stop();
                    if (_onAuthenticationFailure != null) {
                        _onAuthenticationFailure();
                    }
                    break;
                default:
                    // Polls again at once: after success the ack is Data.Num, for example 7 when
                    // the counter stands at 7; after any other failure it is -1.
                    SendRequest(ok ? Data.Num : _START_ACK_VALUE);
                    if (ok && Data.Count > 0)
                    {
                        if (_onGotNotifications != null){
                            _onGotNotifications();
                        }
                    }
                    break;
            }
        }

        public override void UpdateValueExtrapolator (float dlValue = 0)
        {
            if(_time != null)
            {
                // Passes the negated elapsed value to the timer.
                _time.Update(-dlValue);
            }
        }

    }
}
