/*
 * Duel bet options as deserialized from JSON, plus a list wrapper that looks them up by currency,
 * custom flag, active flag or id.
 */
namespace com.VelteRel.Configuration.Data
{
    using System.Linq;
    using System.Collections.Generic;
    using Pathfinding.Serialization.JsonFx;

    public class BetForDuels : IData
    {
        [JsonName(Name = "betId")]
        public string Id;

        [JsonName(Name = "betName")]
        public string Name;

        [JsonName(Name = "betCustom")]
        public bool IsCustom;

        [JsonName(Name = "isActive")]
        public bool IsActive;

        [JsonName(Name = "betValue")]
        public int Value;

        [JsonName(Name = "betMoneyType")]
        public CurrencyType CurrencyType;
    }

    public class BetForDuelsList : IData
    {
        private List<BetForDuels> _betForDuels;

        /// <summary>
        /// Copies the array into a new list, so later changes to the array don't reach it; AddRange
        /// throws on a null array.
        /// </summary>
        public BetForDuelsList(BetForDuels[] betForDuels)
        {
            _betForDuels = new List<BetForDuels>();
            _betForDuels.AddRange(betForDuels);
        }

        public BetForDuels[] Get(CurrencyType currencyType)
        {
            // Returns a new array, which is empty when no bet uses that currency.
            return _betForDuels.FindAll(c => c.CurrencyType == currencyType).ToArray();
        }

        public BetForDuels GetCustomBet(CurrencyType currencyType)
        {
            // Returns the first custom bet of that currency in list order, or null if there is
            // none.
            return _betForDuels.Find(c => c.IsCustom && c.CurrencyType == currencyType);
        }

        public BetForDuels[] GetActiveBet(bool isActive)
        {
            return _betForDuels.FindAll(c => c.IsActive).ToArray();
        }


        public BetForDuels Get(string betId)
        {
            // Returns the first bet with this id by ordinal comparison, or null.
            return _betForDuels.Find(c => c.Id == betId);
        }

    }
}
