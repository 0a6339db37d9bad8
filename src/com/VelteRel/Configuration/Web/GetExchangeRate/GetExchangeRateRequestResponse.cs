/*
 * Defines the exchange-rate call. The request names method "getExchangeRate" on
 * "/api/v1/exchanges", and the response's "result" object carries a single float rate as a data
 * source.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Web.GetExchangeRate
{
    class GetExchangeRateRequest : RequestBase
    {
        public GetExchangeRateRequest(): base("/api/v1/exchanges", typeof(GetExchangeRateResponse))
        {
            Method = "getExchangeRate";
        }
    }

    class GetExchangeRateResponse : ResponseBase
    {
        [JsonName(Name="result")]
        public ExchangeRateResult Result;
    }

    class ExchangeRateResult : IDataSource
    {
        [JsonName(Name="rate")]
        public float Rate;
    }
}
