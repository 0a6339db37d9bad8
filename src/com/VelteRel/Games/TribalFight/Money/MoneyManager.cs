/*
 * A lazily created singleton that fronts one MoneyData: balance reads and writes pass straight to
 * it, and its change notifications are raised again through OnChanged. Exchanges need
 * Init(IWebController) first, which builds a MoneyDAO over that same MoneyData; until then
 * ExchangeGoldToSilver does nothing. Check compares a balance with a required amount and, when it
 * is short, calls the single action registered with SetMessageAction.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Money.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Money
{
	public class MoneyManager
	{
        private Action<CurrencyType> _onChanged;
        private Action<CurrencyType> _onExchange;
        private Action<CurrencyType> _onExchangeFaild;

	    private Action<CurrencyType> _sendAction;

	    private static MoneyManager _instance;
        private Dictionary<CurrencyType, IntValue> _money;
        private MoneyDAO _dao;

        private MoneyData _data;

        public event Action<CurrencyType> OnChanged 
        {
            add
            {
                _onChanged += value;
            }
            remove
            {
                _onChanged -= value;
            }
        }

        public event Action<CurrencyType> OnExchange 
        {
            add
            {
                _onExchange += value;
            }
            remove
            {
                _onExchange -= value;
            }
        }

        public event Action<CurrencyType> OnExchangeFaild 
        {
            add
            {
                _onExchangeFaild += value;
            }
            remove
            {
                _onExchangeFaild -= value;
            }
        }

	    public static MoneyManager I
	    {
	        get
	        {
	            if (_instance == null)
	            {
	                _instance = new MoneyManager();
	            }
	
	            return _instance;
	        }
	    }

	    private MoneyManager()
	    {
            // MoneyData's constructor already loads the saved balances and raises its change
            // events, and this subscription comes after that. Those start-up changes therefore
            // never reach OnChanged listeners.
            _data = new MoneyData();
            _data.OnChanged += this.OnChangedHandler;
        }

        /// <summary>
        /// Forwards MoneyData changes; with no subscribers the change is simply not reported.
        /// </summary>
        private void OnChangedHandler(CurrencyType type)
        {
            if (_onChanged != null)
            {
                _onChanged(type);
            }
        }

        /// <summary>
        /// Инициализация DAO для обменика
        /// </summary>
        public void Init(IWebController webController)
        {
            _dao = new MoneyDAO(_data, webController);
        }

        /// <summary>
        /// Обмен золота на серебро
        /// </summary>
        public void ExchangeGoldToSilver(int gold)
        {
            if (_dao != null)
            {
                // The DAO drops this call if an exchange is still pending, and then neither event
                // fires for it. On completion, success raises OnExchange and failure raises
                // OnExchangeFaild, both with CurrencyType.Silver as the argument.
                _dao.SendExchangeGoldToSilverQuery(gold, (ok, error) =>
                {
                    if (ok && _onExchange != null)
                    {
                        _onExchange(CurrencyType.Silver);
                    }
                    if (!ok && _onExchangeFaild != null)
                    {
                        _onExchangeFaild(CurrencyType.Silver);
                    }
                });
            }
        }

        /// <summary>
        /// Инициализация состояния счёта
        /// </summary>
        public void Init(CurrencyType type, int value)
        {
            _data.Init(type, value);
        }

        /// <summary>
        /// Получение состояния счёта
        /// </summary>
        public int Get(CurrencyType type)
        {
            return _data.Get(type);
        }

        /// <summary>
        /// Получение предыдущего состояния счёта
        /// </summary>
        public int GetPrev(CurrencyType type)
        {
            return _data.GetPrev(type);
        }

        /// <summary>
        /// Сбрасывает предыдущее значение (старый акк). Нужно если в игру вошли как нового игрока
        /// и предыдущее значение не существует
        /// </summary>
        public void ResetPrev(CurrencyType type)
        {
            _data.ResetPrev(type);
        }

        /// <summary>
        /// Установка состояния счёта
        /// </summary>
        public void Set(CurrencyType type, int value)
        {
            _data.Set(type, value);
        }

        /// <summary>
        /// Добавление средств на счёт
        /// </summary>
        public void Add(CurrencyType type, int value)
        {
            _data.Add(type, value);
        }

		/// <summary>
		/// Проверка средств
		/// если сумма на счету меньше запрошенной - отправляет сообщение (action)
		/// </summary>
		/// <returns><c>true</c>, if check was gooded, <c>false</c> otherwise.</returns>
		/// <param name="type">Type.</param>
		/// <param name="value">Value.</param>
		public bool Check(CurrencyType type, int value)
		{
			// A balance equal to the amount passes: with 50 gold, Check(Gold, 80) sends the
			// message and returns false, while Check(Gold, 50) returns true. Check only reads and
			// never deducts.
			if (Get(type) < value)
			{
				SendMessage(type);
				return false;
			}
			return true;
		}

		/// <summary>
		/// A null action is ignored and the current one is kept; a non-null action replaces the
		/// previous one, so there is only ever one receiver.
		/// </summary>
		public void SetMessageAction(Action<CurrencyType> action)
		{
			if (action != null)
			{
				_sendAction = action;
			}
		}

		private void SendMessage(CurrencyType type)
		{
			// With no registered action, a failed Check still returns false but notifies no one.
			if (_sendAction != null)
			{
				_sendAction(type);
			}
		}
	}
}
