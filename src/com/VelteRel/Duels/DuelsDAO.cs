/*
 * Sends duel requests through the web layer and applies their parsed results to a shared DuelList.
 * Every query uses the single _request slot: a query starts only when the slot is empty, and its
 * completion handler clears it, so overlapping calls are dropped without notice and their
 * callbacks never run. Each handler checks that the response exists, reports Ok and has the
 * expected type before reading its Result. On any failure the slot is cleared and no callback is
 * invoked. Queries whose readers produce a value keep a DataSourceReaderCallback in
 * _readerCallback; the others keep a plain Action in _callback.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Duels.Data;
using com.VelteRel.Duels.DataSourceReaders;
using com.VelteRel.Duels.Web;
using com.VelteRel.Duels.Web.ApproveDuel;
using com.VelteRel.Duels.Web.CancelDuel;
using com.VelteRel.Duels.Web.GetAcceptedDuelList;
using com.VelteRel.Duels.Web.GetDuelList;
using com.VelteRel.Duels.Web.ReadDuelLoss;
using com.VelteRel.Duels.Web.ReadyForDuel;
using com.VelteRel.Duels.Web.SendDuel;
using com.VelteRel.Web;

namespace com.VelteRel.Duels
{
	public class 	DuelsDAO:DAOBase
	{
		/// <summary>
		/// The one request in flight, or null when idle. It acts as the busy flag and is where the
		/// handlers read the response from.
		/// </summary>
		private DuelRequest _request;

		private Action _callback;
		/// <summary>
		/// Set by the send, ready and cancel queries, and given whatever object their reader
		/// produces.
		/// </summary>
		private DataSourceReaderCallback _readerCallback;
		

		/// <summary>
		/// Starts with an empty DuelList and hands the base a chain of readers, each built around
		/// the next, with SendDuelDsr innermost.
		/// </summary>
		public DuelsDAO(IWebController webController) : base(
			new DuelList(), webController,
			new CancelDuelDsr(
				new ReadyForDuelDsr(
					new GetDuelListDsr(
						new GetAcceptedDuelListDsr(
							new ApproveDuelDsr(
								new ReadDuelLossDsr(
									new SendDuelDsr())))))))
		{
			
		}
		
		public new DuelList Data
		{
			get { return (DuelList) base.Data; }
		}

		public void SendDuelQuery(int betId, String scheduledAt, DataSourceReaderCallback callback)
		{
			// Logs before the busy check, so a call dropped because a request is pending still
			// shows up in the log.
			DebugManager.Log("SendDuelQuery request:"+_request);
			if (_request == null)
			{
				_request = new SendDuelRequest
				{
					Parameters = new SendDuelRequestParams
					{
						ScheduledAt = scheduledAt,
						BetId = betId,
						Identity = IDENTITY
					}
				};
				_readerCallback = callback;
				SendRequest(_request, OnCompletedSendDuelHandler);
			}
		}

		private void OnCompletedSendDuelHandler()
		{
			if (_request != null)
			{
				// Remembered so the last check can tell this request apart from one that a
				// callback may have started.
				var request = _request;
				if (_request.Response != null && _request.Response.Ok && _request.Response is SendDuelResponse)
				{
					var sourceResult = ((SendDuelResponse) _request.Response).Result;
					Read(sourceResult, data =>
					{
						// Cleared before the callback runs so the callback can start another
						// query.
						_request = null;
						if (_readerCallback != null) _readerCallback(data);
					});
				}

				// Clears the slot after a failed response, or if the callback has not already
				// cleared it. A newer request started from the callback is a different object, so
				// it is kept.
				if (_request == request) _request = null;
			}
		}


		public void SendGetDuelListQuery(Action callback)
		{
			if (_request == null)
			{
				_request = new GetDuelListRequest()
				{
					Parameters = new GetDuelListRequestParams {Identity = IDENTITY,}
				};
				_callback = callback;
				SendRequest(_request, OnCompletedGetDuelListHandler);
			}
		}

		private void OnCompletedGetDuelListHandler()
		{
			if (_request != null)
			{
				var request = _request;
				if (_request.Response != null && _request.Response.Ok && _request.Response is GetDuelListResponse)
				{
					var sourceResult = ((GetDuelListResponse) _request.Response).Result;
					Read(sourceResult);
					// Reset before the callback so a follow-up query from it is accepted. For
					// example, an OnGotDuelList handler that calls GetAcceptedDuelList gets its
					// request sent instead of dropped.
					_request = null;
					if (_callback != null) _callback();
				}

				if (_request == request) _request = null;
			}
		}

		public void SendGetAcceptedDuelListQuery(Action callback)
		{
			if (_request == null)
			{
				_request = new GetAcceptedDuelListRequest()
				{
					Parameters = new GetAcceptedDuelListRequestParams {Identity = IDENTITY,}
				};
				_callback = callback;
				SendRequest(_request, OnCompletedGetAcceptedDuelListHandler);
			}
		}

		private void OnCompletedGetAcceptedDuelListHandler()
		{
			if (_request != null)
			{
				var request = _request;
				if (_request.Response != null && _request.Response.Ok &&
				    _request.Response is GetAcceptedDuelListResponse)
				{
					var sourceResult = ((GetAcceptedDuelListResponse) _request.Response).Result;
					Read(sourceResult);
					_request = null;
					if (_callback != null) _callback();
				}

				if (_request == request) _request = null;
			}
		}
		
		public void SendApproveDuelQuery(String duelId, Action callback)
		{
			if (_request == null)
			{
				_request = new ApproveDuelRequest()
				{
					Parameters = new ApproveDuelRequestParams{Identity = IDENTITY, DuelId = duelId}
				};
				_callback = callback;
				SendRequest(_request, OnCompletedApproveDuelHandler);
			}
		}

		private void OnCompletedApproveDuelHandler()
		{
			if (_request != null)
			{
				var request = _request;
				if (_request.Response != null && _request.Response.Ok && _request.Response is ApproveDuelResponse)
				{
					var sourceResult = ((ApproveDuelResponse) _request.Response).Result;
					Read(sourceResult);
					_request = null;
					if (_callback != null) _callback();
				}

				if (_request == request) _request = null;
			}
		}

		/// <summary>
		/// No callback is stored, so the caller cannot learn when or whether this query completes.
		/// </summary>
		public void SendReadDuelLossQuery(String duelId)
		{
			if (_request == null)
			{
				_request = new ReadDuelLossRequest()
				{
					Parameters = new ReadDuelLossRequestParams {Identity = IDENTITY, DuelId =  duelId}
				};
				SendRequest(_request, OnCompletedReadDuelLossHandler);
			}
		}

		private void OnCompletedReadDuelLossHandler()
		{
			if (_request != null)
			{
				if (_request.Response != null && _request.Response.Ok && _request.Response is ReadDuelLossResponse)
				{
					var sourceResult = ((ReadDuelLossResponse) _request.Response).Result;
					Read(sourceResult);
				}

				// Cleared unconditionally because this handler runs no callback that could have
				// started a newer request.
				_request = null;
			}
		}


		/// <summary>
		/// With the default null callback the result is still read, but nobody is notified.
		/// </summary>
		public void SendReadyForDuelQuery(String duelId, bool ready, DataSourceReaderCallback callback = null)
		{
			if (_request == null)
			{
				_request = new ReadyForDuelRequest()
				{
					Parameters = new ReadyForDuelRequestParams {Identity = IDENTITY, DuelId = duelId, Ready = ready}
				};
				_readerCallback = callback;
				SendRequest(_request, OnCompletedReadyForDuelHandler);
			}
		}

		private void OnCompletedReadyForDuelHandler()
		{
			if (_request != null)
			{
				var request = _request;
				if (_request.Response != null && _request.Response.Ok && _request.Response is ReadyForDuelResponse)
				{
					var sourceResult = ((ReadyForDuelResponse) _request.Response).Result;
					Read(sourceResult, data =>
					{
						_request = null;
						if (_readerCallback != null) _readerCallback(data);
					});
				}

				if (_request == request) _request = null;
			}
		}
		
		public void SendCancelDuelQuery(String duelId, DataSourceReaderCallback callback = null)
		{
			if (_request == null)
			{
				_request = new CancelDuelRequest()
				{
					Parameters = new CancelDuelRequestParams{Identity = IDENTITY, DuelId = duelId}
				};
				_readerCallback = callback;
				SendRequest(_request, OnCompletedCancelDuelHandler);
			}
		}

		private void OnCompletedCancelDuelHandler()
		{
			if (_request != null)
			{
				var request = _request;
				if (_request.Response != null && _request.Response.Ok && _request.Response is CancelDuelResponse)
				{
					var sourceResult = ((CancelDuelResponse) _request.Response).Result;
					Read(sourceResult, data =>
					{
						_request = null;
						if (_readerCallback != null) _readerCallback(data);
					});
				}

				if (_request == request) _request = null;
			}
		}
		
	}
}
