/*
 * Holds the duel bet options and finds them by currency or by id, each lookup scanning the list in
 * order so that the first match wins.
 */
using System.Collections.Generic;
using Bet = com.VelteRel.Configuration.Data.BetForDuels;

namespace com.VelteRel.Configuration.Data
{
    public class BetList: IData
    {
        private List<Bet> _bets;
        
        public BetList(Bet[] bets)
        {
            _bets = new List<Bet>();
            _bets.AddRange(bets);
        }

        public Bet[] Get(CurrencyType currencyType)
        {
            // Returns a new array, which is empty when no bet has that currency.
            return _bets.FindAll(c => c.CurrencyType == currencyType).ToArray();
        }

        public Bet GetCustomBet(CurrencyType currencyType)
        {
            return _bets.Find(c => c.IsCustom == true && c.CurrencyType == currencyType);
        }

        public Bet Get(string betId)
        {
            return _bets.Find(c => c.Id == betId);
        }
    }
}
