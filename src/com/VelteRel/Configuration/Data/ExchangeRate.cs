/*
 * Carries one exchange rate mapped to the JSON field "rate"; the empty constructor leaves Value at
 * 0.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Configuration.Data
{
    public class ExchangeRate : IData
    {
        [JsonName(Name = "rate")]
        public float Value;

        public ExchangeRate() {}

        public ExchangeRate(float rateValue)
        {
            Value = rateValue;
        }
    }
}
