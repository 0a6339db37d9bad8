/*
 * Keeps the shared item collection and applies buy, equip, unequip, try and unlock actions to it,
 * raising a success or failure event for each. Once SetWebController has created an ItemsDAO,
 * actions go to the server and events fire from the DAO callback. Before that, actions complete
 * locally and raise only the success event, at once. The manager also turns the bonuses of the
 * items from Items.Get(true) into life, damage and spell bonuses.
 */
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Items.DataSourceReaders;
using com.VelteRel.Games.TribalFight.Items.Web;
using com.VelteRel.Games.TribalFight.Items.Web.Buy;
using com.VelteRel.Web;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Items.Web.Unlock;


namespace com.VelteRel.Games.TribalFight.Items
{
    public class ItemsManager
    {
        static private ItemsManager _instance;
        static public ItemsManager I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ItemsManager();
                }

                return _instance;
            }
        }

        public ItemsCollection Items { get; private set; }
        /// <summary>
        /// False when no web controller has been set; otherwise it reports whether the DAO has a
        /// request in flight.
        /// </summary>
        public bool IsBusy { get { return _dao != null && _dao.IsBusy; } }

        private ItemsDAO _dao;

        private System.Action<Item> _onPurchased;
        public event System.Action<Item> OnPurchased
        {
            add { _onPurchased += value; }
            remove { _onPurchased -= value; }
        }
        private System.Action<Item, WebError> _onPurchasedFiald;
        public event System.Action<Item, WebError> OnPurchasedFiald
        {
            add { _onPurchasedFiald += value; }
            remove { _onPurchasedFiald -= value; }
        }

        private System.Action<Item> _onEquiped;
        public event System.Action<Item> OnEquiped
        {
            add { _onEquiped += value; }
            remove { _onEquiped -= value; }
        }
        private System.Action<Item, WebError> _onEquipedFiald;
        public event System.Action<Item, WebError> OnEquipedFiald
        {
            add { _onEquipedFiald += value; }
            remove { _onEquipedFiald -= value; }
        }

        private System.Action<Item> _onUnequiped;
        public event System.Action<Item> OnUnequiped
        {
            add { _onUnequiped += value; }
            remove { _onUnequiped -= value; }
        }
        private System.Action<Item, WebError> _onUnequipedFiald;
        public event System.Action<Item, WebError> OnUnequipedFiald
        {
            add { _onUnequipedFiald += value; }
            remove { _onUnequipedFiald -= value; }
        }

        private System.Action<Item> _onTry;
        public event System.Action<Item> OnTry
        {
            add { _onTry += value; }
            remove { _onTry -= value; }
        }

        private System.Action<Item> _onUnlocked;
        public event System.Action<Item> OnUnlocked
        {
            add { _onUnlocked += value; }
            remove { _onUnlocked -= value; }
        }

        private System.Action<Item, WebError> _onUnlockedFiald;
        public event System.Action<Item, WebError> OnUnlockedFiald
        {
            add { _onUnlockedFiald += value; }
            remove { _onUnlockedFiald -= value; }
        }

        public ItemsManager()
        {
            Items = new ItemsCollection();
        }

        /// <summary>
        /// Each call builds a new DAO around the same Items collection and replaces any earlier
        /// one.
        /// </summary>
        public void SetWebController(IWebController webController)
        {
            _dao = new ItemsDAO(Items, webController);
            DebugManager.Log("ItemsManager SetWebController _dao = " + _dao);
        }

        public void BuyItem(int itemId, CurrencyType currency)
        {
            BuyItem(Items.Get(itemId), currency);
        }

        /// <summary>
        /// The item's price must list the currency by its enum name. The server gets silver for
        /// Silver and gold for any other currency. If the DAO is busy, the query is dropped and
        /// neither purchase event fires.
        /// </summary>
        public void BuyItem(Item item, CurrencyType currency)
        {
            if (item == null || !item.Price.Has(currency.ToString())) return;
            DebugManager.Log("BuyItem _dao = "+ _dao);
            if (_dao != null)
            {
                _dao.SendBuyItemQuery(currency == CurrencyType.Silver ? "silver" : "gold", item.Id.ToString(), (bool b, WebError error) =>
                {
                DebugManager.Log("BuyItem b = " + b+ " OnPurchased = "+ _onPurchased);
                    if (b && _onPurchased != null) _onPurchased(item);
                    if (!b && _onPurchasedFiald != null) _onPurchasedFiald(item, error);
                });
            }
            else
            {
                // Without a DAO the purchase is simulated by unlocking the item and making it
                // available locally.
                item.Unlock();
                item.Available();
                if (_onPurchased != null) _onPurchased(item);
            }

        }

        public void EquipItem(int itemId)
        {
            EquipItem(Items.Get(itemId));
        }

        /// <summary>
        /// Only an available item that is not already equipped is accepted, and any item of the
        /// same Type in Items.Get(true) is unequipped first, so one item per type remains.
        /// </summary>
        public void EquipItem(Item item)
        {
            if (item == null || !item.IsAvailable || item.IsEquiped) return;
            Item[] currentlyEquippedItems = Items.Get(true);
            foreach (Item currentItem in currentlyEquippedItems)
            {
                if (currentItem.Type == item.Type)
                {
                    currentItem.Unequip();
                }
            }
            // Equip runs before the query because SendEquipQuery builds its id list from
            // Items.Get(true) at the moment it sends.
            item.Equip();
            if (_dao != null)
            {
                SendEquipQuery((bool b, WebError error) =>
                {
                    if (b && _onEquiped != null)
                    {
                        item.Equip();
                        _onEquiped(item);
                    }
                    if (!b && _onEquipedFiald != null) _onEquipedFiald(item, error);
                });
            }
            else
            {
                if (_onEquiped != null) _onEquiped(item);
            }
        }

        public void UnequipItem(int itemId)
        {
            UnequipItem(Items.Get(itemId));
        }

        /// <summary>
        /// Like equipping, this sends the whole list from Items.Get(true) after the local change,
        /// so the server receives the remaining set rather than the removed id.
        /// </summary>
        public void UnequipItem(Item item)
        {
            if (item == null || !item.IsAvailable || !item.IsEquiped) return;
            item.Unequip();
            if (_dao != null)
            {
                SendEquipQuery((bool b, WebError error) =>
                {
                    if (b && _onUnequiped != null) _onUnequiped(item);
                    if (!b && _onUnequipedFiald != null) _onUnequipedFiald(item, error);
                });
            }
            else
            {
                if (_onUnequiped != null) _onUnequiped(item);
            }
        }

        public void Try(int itemId)
        {
            Try(Items.Get(itemId));
        }

        /// <summary>
        /// Raises OnTry only for an item that is not yet available; available items are ignored.
        /// </summary>
        public void Try(Item item)
        {
            if (item.IsAvailable) return;
            if (_onTry != null) _onTry(item);
        }

        /// <summary>
        /// The item is unlocked locally before the server answers.
        /// </summary>
        public void Unlock(Item item)
        {
            if (item == null) return;
            item.Unlock();
            if (_dao != null)
            {
                _dao.SendUnlockQuery(item, (bool b, WebError error) =>
                {
                    if (b && _onUnlocked != null) _onUnlocked(item);
                    if (!b && _onUnlockedFiald != null) _onUnlockedFiald(item, error);
                });
            }
            else
            {
                if (_onUnlocked != null) _onUnlocked(item);
            }
        }

        /// <summary>
        /// Sends every id from Items.Get(true) as a string, so each equip or unequip transmits the
        /// full set rather than a single change.
        /// </summary>
        private void SendEquipQuery(System.Action<bool, WebError> callback)
        {
            if (_dao != null)
            {
                Item[] items = Items.Get(true);
                List<string> itemsId = new List<string>();
                foreach (Item item in items)
                {
                    itemsId.Add(item.Id.ToString());
                }
                _dao.SendEquipQuery(itemsId.ToArray(), callback);
            }
        }

        /// <summary>
        /// Sums the float bonuses first and truncates once at the end: bonuses of 2.5 and 1.7 give
        /// 4.
        /// </summary>
        public int GetAmountOfBonuses(BonusType bonusType)
        {
            var items = Items.Get(true);
            float sum = 0;
                for (int i = 0; i < items.Length; i++)
                {
                      sum += items[i].Bonuses.Get(bonusType);
                }
            return (int)sum;
        }

        public int GetAddLifePoint(int curentLife)
        {
            // Only whole hundreds count: life 250 with a health bonus of 4 gives (int)2.5 = 2,
            // times 4, so 8, while life 99 gives 0.
            int bonusCurentLifePoint = (int)(curentLife / 100f) * GetAmountOfBonuses(BonusType.Health);
            return bonusCurentLifePoint;
        }

        public float GetAddDamagePoint(float curentComboStr)
        {
            // Uses the same whole-hundreds rule: a combo strength of 199 counts as one hundred, so
            // a damage bonus of 3 adds 3.
            float bonusCurentComboStrPoint = (int)(curentComboStr / 100f) * GetAmountOfBonuses(BonusType.Damage);
            return bonusCurentComboStrPoint;
        }

        public float GetAddFBPoint(float curentFbStr)
        {
            // Spell strength follows the same whole-hundreds rule, using the Spell bonus.
            float bonusCurentFBstrPoint = (int)(curentFbStr / 100f) * GetAmountOfBonuses(BonusType.Spell);
            return bonusCurentFBstrPoint;
        }
    }
}
