/*
 * Models one game item and keeps three persisted flags for it: locked, available and equipped.
 * They are stored in SaveManager under keys built from a SaveKey prefix and the item id. The flags
 * depend on each other: a locked item cannot change availability, and an unavailable item cannot
 * change equipment, so Load restores them in that order. Each change writes the save first and
 * then fires the matching event, and only when the flag actually changes.
 */
using System;
using com.VelteRel.Games.TribalFight.Price;

using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight.Saver;

namespace com.VelteRel.Games.TribalFight.Items.Data
{
    public class Item : IData
    {
        /// <summary>
        /// The id ends every save key, so changing it after construction points the item at a
        /// different saved state.
        /// </summary>
        public int Id;
        public readonly ItemType Type;
        public readonly string Name;
        public readonly MulitiPrice Price;
        public readonly Bonuses.Bonuses Bonuses;
        public readonly string Icon;

        /// <summary>
        /// Backing delegates for the custom events; each is null until a handler is added, which is
        /// why every raise checks it first.
        /// </summary>
        private Action _onEquip;
        public event Action OnEquip
        {
            add { _onEquip += value; }
            remove { _onEquip -= value; }
        }

        private Action _onUnequip;
        public event Action OnUnequip
        {
            add { _onUnequip += value; }
            remove { _onUnequip -= value; }
        }

        private Action _onAvailable;
        public event Action OnAvailable {
            add { _onAvailable += value; }
            remove { _onAvailable -= value; }
        }
        private Action _onUnavailable;
        public event Action OnUnavailable {
            add { _onUnavailable += value; }
            remove { _onUnavailable -= value; }
        }

        private Action _onLocked;
        public event Action OnLocked {
            add { _onLocked += value; }
            remove { _onLocked -= value; }
        }
        private Action _onUnlocked;
        public event Action OnUnlocked {
            add { _onUnlocked += value; }
            remove { _onUnlocked -= value; }
        }

        public bool IsEquiped { get; private set; }
        public bool IsLocked { get; private set; }
        public bool IsAvailable { get; private set; }
        /// <summary>
        /// True only when the prize text was exactly "1"; any other value, null included, gives
        /// false.
        /// </summary>
        public bool IsPrize { get; private set; }

        public Item ( int id, ItemType type, string name, string icon, string prize )
        {
            this.Id = id;
            this.Type = type;
            this.Name = name;
            this.Icon = icon;
            this.IsPrize = ( prize == "1" ) ? true : false;

            // Starts with an empty price and bonus set; ItemsCollection.ReadItem fills them from
            // XML after construction.
            this.Price = new MulitiPrice ();
            this.Bonuses = new Bonuses.Bonuses ();

            // Explicit start state for Load; IsLocked is false by default. Load runs inside the
            // constructor, before any handler can subscribe, so restoring saved state fires no
            // events.
            IsEquiped = IsAvailable = false;
            Load ();
        }

        public Item ( int id, ItemType type, string name, MulitiPrice price, Bonuses.Bonuses bonuses, string icon, string prize )
        {
            this.Id = id;
            this.Type = type;
            this.Name = name;
            this.Price = price;
            this.Bonuses = bonuses;
            this.Icon = icon;
            this.IsPrize = ( prize == "1" ) ? true : false;

            IsEquiped = IsAvailable = false;
            Load ();
        }

        public void Equip ()
        {
            // An unavailable item ignores this call, and so does one already equipped, leaving the
            // save and the event untouched.
            if ( !IsAvailable ) return;

            if ( !IsEquiped )
            {
                IsEquiped = true;
                // For id 7 this writes 1 under SaveKey.ItemEquip followed by "7".
                SaveManager.I.SetInt ( SaveKey.ItemEquip + Id.ToString(), 1 );

                if ( _onEquip != null )
                    _onEquip ();
            }
        }

        public void Unequip ()
        {
            if ( !IsAvailable ) return;

            if ( IsEquiped )
            {
                IsEquiped = false;
                SaveManager.I.SetInt ( SaveKey.ItemEquip + Id.ToString(), 0 );

                if ( _onUnequip != null )
                    _onUnequip ();
            }
        }

        public void Available ()
        {
            // A locked item keeps its availability as it is; unlock first, as ItemBuyDsr does
            // before calling this.
            if ( IsLocked ) return;

            if ( !IsAvailable )
            {
                IsAvailable = true;
                SaveManager.I.SetInt ( SaveKey.ItemAvailable + Id.ToString(), 1 );

                if ( _onAvailable != null )
                    _onAvailable ();
            }
        }

        public void Unavailable ()
        {
            if ( IsLocked ) return;

            if ( IsAvailable )
            {
                // Unequipped while still available, because Unequip returns at once for an
                // unavailable item and the equip flag would stay set.
                Unequip ();
                IsAvailable = false;
                SaveManager.I.SetInt ( SaveKey.ItemAvailable + Id.ToString(), 0 );

                if ( _onUnavailable != null )
                    _onUnavailable ();
            }
        }

        public void Lock ()
        {
            // Locking leaves availability and equipment as they are.
            if ( !IsLocked )
            {
                IsLocked = true;
                SaveManager.I.SetInt ( SaveKey.ItemLock + Id.ToString(), 1 );

                if ( _onLocked != null )
                    _onLocked ();
            }
        }

        public void Unlock ()
        {
            if ( IsLocked )
            {
                IsLocked = false;
                SaveManager.I.SetInt ( SaveKey.ItemLock + Id.ToString(), 0 );

                if ( _onUnlocked != null )
                    _onUnlocked ();
            }
        }

        /// <summary>
        /// Order matters. Trace for an item saved as locked, available and equipped: Lock sets
        /// IsLocked, Available then returns early so IsAvailable stays false, and Equip returns
        /// early too. The item therefore loads locked and neither available nor equipped. Missing
        /// keys read as 0 and take the Unlock, Unavailable and Unequip branches; since those flags
        /// already start false, nothing is written.
        /// </summary>
        private void Load ()
        {
            if ( SaveManager.I.GetInt ( SaveKey.ItemLock + Id.ToString(), 0 ) == 1 )
                Lock ();
            else
                Unlock ();

            if ( SaveManager.I.GetInt ( SaveKey.ItemAvailable + Id.ToString(), 0 ) == 1 )
                Available ();
            else
                Unavailable ();

            if ( SaveManager.I.GetInt ( SaveKey.ItemEquip + Id.ToString(), 0 ) == 1 )
                Equip ();
            else
                Unequip ();
        }

        /// <summary>
        /// Leaves out IsPrize and the three state flags.
        /// </summary>
        public override string ToString ()
        {
            return "{Id:" + Id +
                ", Type:" + Type +
                ", Name:" + Name +
                ", Icon:" + Icon +
                ",  " + Price +
                ", " + Bonuses +
                "}";
        }
    }
}
