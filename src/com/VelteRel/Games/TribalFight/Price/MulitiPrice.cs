using System;
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Price
{
    /// <summary>
    /// Prices of one thing in several currencies. Currency names match without regard to case
    /// ("Gold" in the data, "gold" in the windows).
    /// </summary>
    public class MulitiPrice
    {
        private List<Price> _prices = new List<Price>();

        /// <summary>
        /// The first price for a currency wins; later ones are skipped.
        /// </summary>
        public void Add(string currency, int value)
        {
            if (!Has(currency))
            {
                _prices.Add(new Price(currency, value));
            }
        }

        public bool Has(string currency)
        {
            return this[currency] != null;
        }

        /// <summary>
        /// Returns null for a currency with no price.
        /// </summary>
        public Price this[string currency]
        {
            get { return _prices.Find(c => string.Equals(c.Currency, currency, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// True when the amount pays the price in that currency, or when there is no such price.
        /// </summary>
        public bool Enough(string currency, int amount)
        {
            return !Has(currency) || this[currency].Value <= amount;
        }

        public override string ToString()
        {
            return "Prices: " + string.Join(", ", _prices);
        }
    }
}
