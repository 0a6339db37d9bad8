/*
 * Sends configuration queries for bets, duel settings, the game list and the exchange rate, one at
 * a time. Each reply is fed into a shared ConfigurationsData through a chain of data source
 * readers. A single _request field acts as a busy flag: each Send method does nothing while it is
 * set. Otherwise the method builds its request with the identity, stores the callback and sends
 * it. On success the matching handler reads the result, clears _request and then calls back. On
 * failure it only clears _request.
 */
namespace com.VelteRel.Configuration
{
    using System;
    using Account.Web;
    using DataSourceReaders;
    using Data;
    using com.VelteRel.Web;
    using Configuration.Web.GetBetConfiguration;
    using Configuration.Web.GetBetForDuelsConfiguration;
    using Configuration.Web.GetGameList;
    using Configuration.Web.GetExchangeRate;

    public class ConfigurationsDAO : DAOBase
    {
        /// <summary>
        /// The one query in flight, or null when idle. Handlers read its Response and must clear
        /// it, or every later query is skipped.
        /// </summary>
        private RequestBase _request;

        /// <summary>
        /// Callback of the current query, overwritten by each accepted send, so only the latest
        /// caller is notified.
        /// </summary>
        private System.Action _callback;

        /// <summary>
        /// Builds the reader chain with the exchange rate reader outermost and the bet
        /// configuration reader innermost. Each reader is constructed with the result type it
        /// handles.
        /// </summary>
        public ConfigurationsDAO(IWebController webController)
            : base(new ConfigurationsData(), webController, new ExchangeRateConfigurationDsr(new GameListConfigurationDsr(new DuelSettingsConfigurationDsr(new BetConfigurationDsr())))) { }

        public void SendGetBetConfigurationQuery(Action callback = null)
        {
            // A query sent while another is pending is dropped with no callback; for example,
            // calling GetGameList during a bet query does nothing.
            if (_request == null)
            {
                _request = new GetBetConfigurationRequest
                {
                    Parameters = new AccountRequestParams
                    {
                        Identity = IDENTITY
                    }
                };

                // Set before SendRequest, so a completion that fires during that call still finds
                // it.
                _callback = callback;
                SendRequest(_request, OnGetBetConfigurationCompletedHandler);
            }
        }

        public void SendGetDuelsSettingsConfigurationQuery(Action callback = null)
        {
            if (_request == null)
            {
                _request = new GetBetForDuelsConfigurationRequest
                {
                    Parameters = new AccountRequestParams
                    {
                        Identity = IDENTITY
                    }
                };

                _callback = callback;
                SendRequest(_request, OnGetDuelsSettingsConfigurationCompletedHandler);
            }
        }

        public void SendGetGameListQuery(Action callback = null)
        {
            if (_request == null)
            {
                _request = new GetGameListRequest
                {
                    Parameters = new AccountRequestParams
                    {
                        Identity = IDENTITY
                    }
                };

                _callback = callback;
                SendRequest(_request, OnGetGameListHandler);
            }
        }

        public void SendGetExchangeRateQuery(Action callback = null)
        {
            if (_request == null)
            {
                _request = new GetExchangeRateRequest()
                {
                    Parameters = new AccountRequestParams
                    {
                        Identity = IDENTITY
                    }
                };

                _callback = callback;
                SendRequest(_request, OnGetExchangeRateHandler);
            }
        }


        #region Server responses

        private void OnGetBetConfigurationCompletedHandler()
        {
            if (_request.Response.Ok)
            {
                Read((_request.Response as GetBetConfigurationResponse).Result);
                // Cleared before the callback so a listener can start the next query from inside
                // it.
                _request = null;

                if (_callback != null)
                    _callback();
            }
            else
            {
                // On failure only the busy flag is reset; the stored callback is not invoked, so
                // the Configurations event never fires.
                _request = null;
            }
        }


        private void OnGetDuelsSettingsConfigurationCompletedHandler()
        {
            if (_request.Response.Ok)
            {
                Read((_request.Response as GetBetForDuelsConfigurationResponse).Result);
                _request = null;

                if (_callback != null)
                    _callback();
            }
            else
            {
                _request = null;
            }
        }


        private void OnGetGameListHandler()
        {
            if (_request.Response.Ok)
            {
                Read((_request.Response as GetGameListResponse).Result);
                _request = null;

                if (_callback != null)
                    _callback();
            }
            else
            {
                _request = null;
            }
        }


        private void OnGetExchangeRateHandler()
        {
            if (_request.Response.Ok)
            {
                Read((_request.Response as GetExchangeRateResponse).Result);
                _request = null;

                if (_callback != null)
                    _callback();
            }
            else
            {
                _request = null;
            }
        }
        #endregion
    }
}
