/*
 * Immutable pair of a currency name and an integer amount; ToString joins them with a colon, e.g.
 * Currency "Gold" and Value 5 give "Gold: 5".
 */
using UnityEngine;

namespace com.VelteRel.Games.TribalFight.Price {
    public class Price
    {      
        public readonly string Currency;
        public readonly int Value;


        public Price(string currency, int value)
        {
            Currency = currency;
            Value = value;
        }

        public override string ToString()
        {
            return Currency + ": " + Value;
        }
    }
}
