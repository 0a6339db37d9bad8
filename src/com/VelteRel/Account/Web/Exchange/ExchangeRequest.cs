/*
 * Request to the "/api/v1/exchanges" endpoint with method "exchange", answered by
 * ExchangeResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.Exchange {
    internal class ExchangeRequest : RequestBase
    {
        public ExchangeRequest() : base("/api/v1/exchanges", typeof(ExchangeResponse))
        {
            Method = "exchange";
        }
    }
}
