using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Saver;

namespace com.VelteRel.Games.TribalFight.Money.Data
{
	/// <summary>
	/// Per-currency balances, persisted through SaveManager under keys of the form SaveKey.Money +
	/// "_" + currency name.
	/// </summary>
	public class MoneyData : IData
	{
		private Action<CurrencyType> _onChanged;
	    private Dictionary<CurrencyType, IntValue> _money;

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
	
		public MoneyData()
		{
		    _money = new Dictionary<CurrencyType, IntValue>();

            // Both currencies exist before Load runs. No listener can be subscribed yet, so these
            // change events reach nobody.
            this.Init(CurrencyType.Gold, 0);
            this.Init(CurrencyType.Silver, 0);

            // Грузим денюжку при старте
            this.Load();
		}
		
		/// <summary>
		/// Инициализирует денюжку желаемым значением,
		/// но не пытается её сохранить
		/// </summary>
		public void Init(CurrencyType type, int value)
		{
		    // On the first call for a currency, a new IntValue is created and the value argument
		    // is not stored. Only later calls assign it. Unlike Set, Init never saves.
		    if (!_money.ContainsKey(type))
		    {
		        _money.Add(type, new IntValue());
            }
            else
            {
                _money[type].Value = value;
            }
			
			this.DispatchOnChangedEvent(type);
		}

        /// <summary>
        /// Вытаскивает из хранилища деньги нужный пользователю
        /// </summary>
        public int Get(CurrencyType type)
        {
            if (!_money.ContainsKey(type))
            {
                return 0;
            }

            return _money[type].Value;
        }

        /// <summary>
        /// Вытаскивает из хранилища предыдущее значение денег
        /// </summary>
        public int GetPrev(CurrencyType type)
        {
            if (!_money.ContainsKey(type))
            {
                return 0;
            }

            return _money[type].Previous;
        }

        /// <summary>
        /// Сбрасывает предыдущие значения (например после звска пишет, что значение изменилось)
        /// </summary>
        public void ResetPrev(CurrencyType type)
        {
            if (_money.ContainsKey(type))
            {
                _money[type].ResetPrevious();
            }
        }
			
		/// <summary>
		/// Устанавливает деньги пользователю и сохраняет в персистент
		/// </summary>
		public void Set(CurrencyType type, int value)
		{
		    // Here too, the first call for an unseen currency creates the entry without storing
		    // value, and the default is what gets saved.
		    if (!_money.ContainsKey(type))
		    {
		        _money.Add(type, new IntValue());
            }
            else
            {
                _money[type].Value = value;
            }

			// The key uses the enum name, so renaming a CurrencyType member orphans the saved
			// balance.
			SaveManager.I.SetInt(SaveKey.Money + "_" + type, _money[type].Value);
            this.DispatchOnChangedEvent(type);
		}
			
		/// <summary>
		/// Добавляет определённое количество денег к текущей сумме
		/// </summary>
		public void Add(CurrencyType type, int value)
		{
			// Выставляем новое значение
			this.Set(type, (_money.ContainsKey(type) ? _money[type].Value : 0) + value);
		}

        private void DispatchOnChangedEvent(CurrencyType currencyType)
        {
            if (_onChanged != null)
            {
                _onChanged(currencyType);
            }
        }
		
		/// <summary>
		/// Грузит деньги из персистента
		/// </summary>
		private void Load()
		{
            // Stored values go through Set, which writes them back to storage and fires OnChanged.
            if (SaveManager.I.HasKey(SaveKey.Money + "_" + CurrencyType.Gold))
            {
                this.Set(CurrencyType.Gold, SaveManager.I.GetInt(SaveKey.Money + "_" + CurrencyType.Gold));
            }
            if (SaveManager.I.HasKey(SaveKey.Money + "_" + CurrencyType.Silver))
			{
                this.Set(CurrencyType.Silver, SaveManager.I.GetInt(SaveKey.Money + "_" + CurrencyType.Silver));
			}
		}
	}
}
