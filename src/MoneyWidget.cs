/*
 * Keeps the gold and silver labels showing MoneyManager balances: it fills both on Awake and then
 * updates the matching label whenever the manager reports a currency change.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight.Money;

public class MoneyWidget : HasParameter
{

        public UILabel Gold;
        public UILabel Silver;

        private void Awake ()
        {
                MoneyManager.I.OnChanged += UpdateCurrency;

                UpdateCurrency(com.VelteRel.CurrencyType.Gold);
                UpdateCurrency(com.VelteRel.CurrencyType.Silver);
        }

        private void OnDestroy()
        {
                // Unsubscribing stops the manager from calling into this widget after it is
                // destroyed.
                MoneyManager.I.OnChanged -= UpdateCurrency;
        }

        private void UpdateCurrency (com.VelteRel.CurrencyType currencyType) {
                // Change events for any other currency type leave both labels unchanged.
                switch(currencyType) {
                // Each currency goes to its own label.
                case com.VelteRel.CurrencyType.Gold:
                        if(Gold) {
                                Gold.text = MoneyManager.I.Get(currencyType).ToString();
                        }
                        break;
                case com.VelteRel.CurrencyType.Silver:
                        if(Silver) {
                                Silver.text = MoneyManager.I.Get(currencyType).ToString();
                        }
                        break;
                }
        }
}
