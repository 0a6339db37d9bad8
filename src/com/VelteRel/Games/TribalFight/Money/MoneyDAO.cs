/*
 * Sends a gold-to-silver exchange request through the base DAO, which was given the MoneyData and
 * an ExchangeGoldToSilverDsr. When the request completes, a successful response's results go to
 * base.Read and the pending request is cleared. The caller's callback then receives the ok flag
 * and any error.
 */
using System;
using com.VelteRel.Games.TribalFight.Money.Data;
using com.VelteRel.Games.TribalFight.Money.DataSourceReaders;
using com.VelteRel.Games.TribalFight.Money.Web.ExchangeGoldToSilver;
using com.VelteRel.Games.TribalFight.Scroll;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Money
{
	public class MoneyDAO : DAOBase
	{
		private RequestBase _request;

        private Action<bool, WebError> _callback;
	
		public MoneyDAO(MoneyData data, IWebController webController) : base(data, webController, new ExchangeGoldToSilverDsr())
		{
		}

        /// <summary>
        /// Запрос на обмен золота на серебро
        /// </summary>
        public void SendExchangeGoldToSilverQuery(int gold, Action<bool, WebError> callback)
        {
            // Only one exchange at a time: while a request is pending, further calls are dropped
            // and their callbacks are never invoked.
            if (_request == null)
            {
                _request = new ExchangeGoldToSilverRequest
                {
                    Parameters = new ExchangeGoldToSilverRequestParams
                    {
                        Identity = DAOBase.IDENTITY,
                        Gold = gold
                    }
                };
                _callback = callback;
                base.SendRequest(_request, this.OnExchangeGoldToSilverCompletedHandler);
            }
        }

		private void OnExchangeGoldToSilverCompletedHandler()
		{
			bool ok = _request.Response.Ok;
			WebError error = _request.Response.Error;
			
			if (ok)
			{
				ExchangeGoldToSilverResults results = (_request.Response as ExchangeGoldToSilverResponse).Result;
			
				base.Read(results);
			}
			// Cleared before the callback runs, so the callback may start another exchange.
			_request = null;

            if (_callback != null)
            {
                _callback(ok, error);
            }
		}
	}
}
