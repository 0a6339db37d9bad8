/*
 * Holds one playable character's state: lock and availability flags, experience and the level it
 * maps to, the chosen avatar and aura indices, and equipped plus tried-on items. All of these feed
 * the derived Health, Damage and SpellDamage stats. A non-clone loads its state from SaveManager
 * on construction, using keys built from its type, an underscore and a SaveKey, and writes each
 * later change back. Clones skip all persistence. Level, avatar and aura sequences are attached
 * afterwards through the Set methods. Events announce level changes, avatar or aura changes, and
 * item equip, unequip, try and cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.TribalFight.Avatars;
using com.VelteRel.Games.TribalFight.Data.Aura;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Saver;
using com.VelteRel.Debug;

namespace com.VelteRel.Games.TribalFight.Data.Characters
{
    public class Character
    {
        public const int BASIC_HEALTH = 500;

        private Action _onLevel;
        public event Action OnLevel
        {
            add { _onLevel += value; }
            remove { _onLevel -= value; }
        }

        private Action _onAvatar;
        public event Action OnAvatar
        {
            add { _onAvatar += value; }
            remove { _onAvatar -= value; }
        }

        private Action _onAura;
        public event Action OnAura
        {
            add { _onAura += value; }
            remove { _onAura -= value; }
        }

        private Action<Item> _onTry;
        public event Action<Item> OnTry
        {
            add { _onTry += value; }
            remove { _onTry -= value; }
        }

        private Action<Item> _onCancelTry;
        public event Action<Item> OnCancelTry
        {
            add { _onCancelTry += value; }
            remove { _onCancelTry -= value; }
        }

        private Action<Item[]> _onEquiped;
        public event Action<Item[]> OnEquiped
        {
            add { _onEquiped += value; }
            remove { _onEquiped -= value; }
        }

        private Action<Item[]> _onUnequiped;
        public event Action<Item[]> OnUnequiped
        {
            add { _onUnequiped += value; }
            remove { _onUnequiped -= value; }
        }

        public readonly CharacterType Type;
        public readonly CharacterSpeedType Speed;
        /// <summary>
        /// Raw stored flag. The public IsAvailable also requires the character to be unlocked, so a
        /// locked character reads as unavailable whatever this holds.
        /// </summary>
        private bool _isAvailable;
       
        public FloatValue Experience { get; private set; }
        private LevelsSequence _levels;
        public bool IsAvailable
        {
            get { return _isAvailable && !this.IsLocked; }
            private set
            {
                if (_isAvailable != value)
                {
                                        
                    _isAvailable = value;
                }
            }
        }
        public bool IsLocked { get; private set; }        
        public Level Level { get; private set; }
        public Level LevelMax { get; private set; }
        public bool IsClone { get; private set; }        
        /// <summary>
        /// Equipped items. Equip keeps one item per Type, while SetItems only skips an item whose
        /// Id and Type both match one already held.
        /// </summary>
        private List<Item> _items;
        /// <summary>
        /// Item being tried on. GetItemsBonus lets it stand in for the equipped item of the same
        /// Type without changing _items.
        /// </summary>
        private Item _try;
        public AvatarsSequence Avatars { get; private set; }
        public AuraSequence Auraes { get; private set; }
        public int AvatarIndex { get; private set; }
        public int AuraIndex { get; private set; }

        public bool CanUseItems { get; private set; }
        public bool CanUseAvatar { get; private set; }
        public bool CanUseAura { get; private set; }
                
        
        /// <summary>
        /// Adds avatar, level and item health bonuses as a fraction of BASIC_HEALTH and truncates
        /// the scaled part to int. For example, a total bonus of 0.25 gives 500 + 125 = 625. Level
        /// is read without a null check, so SetLevels or Clone must have assigned it first.
        /// </summary>
        public int Health
        {
            get { return 
                    BASIC_HEALTH + 
                    (int)(BASIC_HEALTH * ( ((this.Avatars != null) ? this.Avatars[this.AvatarIndex].Bonuses.Get(BonusType.Health) : 0f)
                        + this.Level.Bonuses.Get(BonusType.Health) + this.GetItemsBonus(BonusType.Health)))        ; }
        }
        /// <summary>
        /// Plain sum of the avatar, level and item damage bonuses, not scaled by any base value,
        /// unlike Health.
        /// </summary>
        public float Damage
        {
            get { return ((this.Avatars != null) ? this.Avatars[this.AvatarIndex].Bonuses.Get(BonusType.Damage) : 0f)
                + this.Level.Bonuses.Get(BonusType.Damage) + this.GetItemsBonus(BonusType.Damage); }
        }
        /// <summary>
        /// Aura spell bonus at AuraIndex plus item spell bonuses. No level term takes part here.
        /// </summary>
        public float SpellDamage
        {
            get { return ((this.Auraes == null) ? 0f
                 : this.Auraes[AuraIndex].Bonuses.Get(BonusType.Spell)) + this.GetItemsBonus(BonusType.Spell); }
        }

        /// <summary>
        /// Both indices start at -1 so that SetAvatarIndex(0) and SetAuraIndex(0) see a change and
        /// store 0. The sequences are still null at that point, so nothing is saved and no event
        /// fires. A clone skips Load and so never reads saved state.
        /// </summary>
        public Character(CharacterType type, bool isLocked, bool isAvailable, bool canUseItems, bool canUseAvatar, bool canUseAura,
            CharacterSpeedType speedType, bool isClone = false)
        {      
            this.IsClone = isClone;
            this.Type = type;
            this.IsLocked = isLocked;
            this.IsAvailable = isAvailable;
            this.CanUseItems = canUseItems;
            this.CanUseAvatar = canUseAvatar;
            this.CanUseAura = canUseAura;
            this.Speed = speedType;
            this._items = new List<Item>();            
            this.AvatarIndex = -1;
            this.AuraIndex = -1;
            SetAvatarIndex(0);
            SetAuraIndex(0);
            this.Experience = new FloatValue();
            if (!this.IsClone)
                this.Load();
        }     
  
		/// <summary>
		/// Same setup as the other constructor, but always a non-clone that always loads from
		/// SaveManager.
		/// </summary>
		public Character(CharacterType type, bool isLocked, bool isAvailable, bool canUseItems, bool canUseAvatar, bool canUseAura, CharacterSpeedType speedType)
        {      
            this.IsClone = false;
            this.Type = type;
            this.IsLocked = isLocked;
            this.IsAvailable = isAvailable;
            this.CanUseItems = canUseItems;
            this.CanUseAvatar = canUseAvatar;
            this.CanUseAura = canUseAura;
            this.Speed = speedType;
            this._items = new List<Item>();            
            this.AvatarIndex = -1;
            this.AuraIndex = -1;

            SetAvatarIndex (0);
            SetAuraIndex (0);
            this.Experience = new FloatValue();
            Load();
        }           

        /// <summary>
        /// Null is ignored. Load runs before any sequence is attached, so its AddExperience leaves
        /// Level unset, and this call first assigns Level from the experience already restored.
        /// </summary>
        public void SetLevels(LevelsSequence levelsSequence)
        {
            if (levelsSequence == null)
                return;
            _levels = levelsSequence;
            LevelMax = _levels.GetMaxLevel();
            Level = _levels.GetLevelByExperience(Experience.Value);
        }

        /// <summary>
        /// Null is ignored. The current AvatarIndex is not checked against the new sequence, and
        /// OnAvatar is not raised.
        /// </summary>
        public void SetAvatars(Avatars.AvatarsSequence avatarsSequence)
        {
            if (avatarsSequence == null)
                return;
            this.Avatars = avatarsSequence;
        }

        public void SetAuraes(AuraSequence auraesSequence)
        {
            if (auraesSequence == null)
                return;
            this.Auraes = auraesSequence;
        }
        
        /// <summary>
        /// Adds items without cancelling a try or raising events. It does nothing when the
        /// character cannot use items.
        /// </summary>
        public void SetItems(params Item[] items)
        {            
            if (!this.CanUseItems)
                return;
            foreach (Item item in items)
                if (this._items.Find((c) => { return (c.Id == item.Id && c.Type == item.Type); }) == null)
                    this._items.Add(item);
        }

        public Item[] Items
        {
            get { return this._items.ToArray();}
        }

        /// <summary>
        /// Cancels any try first. For each given item it then drops every other held item of the
        /// same Type, and adds the item if it is not already held. Equipping B while A of the same
        /// Type is held leaves only B.
        /// </summary>
        public void Equip(params Item[] items)
        {                        
            if (!this.CanUseItems)
                return;
            this.CancelTry();
            foreach (Item item in items)
                this._items.RemoveAll((c) => { return (c != item && c.Type == item.Type); });
            foreach (Item item in items)
                if (!this._items.Contains(item))
                    this._items.Add(item);
            if (items != null)
                if (this._onEquiped != null)
                    this._onEquiped(items);
        }

        /// <summary>
        /// Cancels any try and removes each listed item that is held. OnUnequiped then receives the
        /// full argument, including items that were not held.
        /// </summary>
        public void Unequip(params Item[] items)
        {
            if (!this.CanUseItems)
                return;
            this.CancelTry();
            foreach (Item item in items)
                if (this._items.Contains(item))
                    this._items.Remove(item);
            if (items != null)
                if (this._onUnequiped != null)
                    this._onUnequiped(items);
        }

        /// <summary>
        /// Empties the item list but, unlike Unequip, raises no OnUnequiped event.
        /// </summary>
        public void UnequipAll()
        {
            if (!this.CanUseItems)
                return;
            this.CancelTry();
            this._items.Clear();
        }

        /// <summary>
        /// Trying the item already being tried does nothing, so OnTry fires only when the tried
        /// item changes.
        /// </summary>
        public void Try(Item item)
        {            
            if (item == null || !this.CanUseItems)
                return;
            if (this._try != item)
            {                
                this._try = item;
                if (this._onTry != null)
                    this._onTry(this._try);                
            }
        }

        /// <summary>
        /// _try is cleared before OnCancelTry is raised, so handlers already see stats without the
        /// tried item.
        /// </summary>
        public void CancelTry()
        {
            if (this._try == null || !this.CanUseItems)
                return;
            Item cancel = this._try;            
            this._try = null;                        
            DebugManager.Log("Character CancelTry");
            if (this._onCancelTry != null)
                this._onCancelTry(cancel);            
        }

        /// <summary>
        /// Sums the equipped item bonuses. The tried item replaces any equipped item of its Type,
        /// or is added on top when none shares its Type. For example, A (Type X, 0.1) and B (Type
        /// Y, 0.2) with try C (Type X, 0.3) give 0.3 + 0.2 = 0.5.
        /// </summary>
        private float GetItemsBonus(BonusType bonusType)
        {
            float result = 0f;
            // With nothing equipped, only the tried item counts.
            if(this._items.Count == 0)
            {
                if(this._try != null)
                    result += this._try.Bonuses.Get(bonusType);
                return result;
            }       
            if (this._try != null && !this._items.Exists((c) => { return c.Type == this._try.Type; }))
                result += this._try.Bonuses.Get(bonusType);
            for(int i = 0; i < this._items.Count;  i++)
                result += (this._try != null && this._try.Type == this._items[i].Type) ? this._try.Bonuses.Get(bonusType)
                    : this._items[i].Bonuses.Get(bonusType);                       
            return result;
        }

        

        /// <summary>
        /// The clone is built as a clone with isLocked true and with items, avatar and aura all
        /// allowed, so it never loads or saves. It shares this character's level, avatar, aura and
        /// levels sequences by reference, but starts with no items and a fresh Experience. Indices
        /// are set after Avatars and Auraes, so they are checked against the sequences and raise
        /// the clone's own events.
        /// </summary>
        public Character Clone(Level level, int avatarIndex, int auraIndex)
        {
            Character clone = new Character(this.Type, true, true, true, true, true, this.Speed , true);
            clone.Level = level;
            clone.Avatars = this.Avatars;
            clone.Auraes = Auraes;
            clone._levels = this._levels;
            DebugManager.Log(" Clone Character  avatar index =  " + AvatarIndex + " clone avatarIndex = " + avatarIndex);
            clone.SetAvatarIndex(avatarIndex);
            clone.SetAuraIndex(auraIndex);
            DebugManager.Log(" Clone Character  avatar index =  " + AvatarIndex + " clone avatarIndex = " + avatarIndex + "/" + clone.AvatarIndex);
            return clone;
        }

        /// <summary>
        /// Copies the current Level, AvatarIndex and AuraIndex.
        /// </summary>
        public Character Clone()
        {            
            return this.Clone(this.Level, AvatarIndex, AuraIndex);
        }

        /// <summary>
        /// Sets the raw flag even while locked, because the check reads IsAvailable, which is false
        /// for a locked character. A non-clone saves the flag as 1 or 0 under its availability key.
        /// </summary>
        public void Open()
        {
            if (!this.IsAvailable)
                this.IsAvailable = true;
            if (!this.IsClone)
                SaveManager.I.SetInt(this.Type + "_" + SaveKey.CharacterIsAvailable, (this._isAvailable) ? 1 : 0);
			// Diagnostic log for one character type only. It reads the stored values back without
			// changing them.
			if(this.Type == CharacterType.Kangaroo)
				DebugManager.Log ("Open " + this.Type + " IsAvailable + " + this.IsAvailable + " value = " + SaveManager.I.GetInt (this.Type + "_" + SaveKey.CharacterIsAvailable, (this.GetDefault ()) ? 1 : 0) + " IsLocked = " + this.IsLocked + " value = " + SaveManager.I.GetInt (this.Type + "_" + SaveKey.CharacterIsLocked, (this.GetDefault()) ? 0 : 1));
        }
                
        /// <summary>
        /// Clears availability and, for a non-clone, saves 0 under the availability key.
        /// </summary>
        public void Close()
        {
            if (this.IsAvailable)
                this.IsAvailable = false;
            if (!this.IsClone)
                SaveManager.I.SetInt(this.Type + "_" + SaveKey.CharacterIsAvailable, (this.IsAvailable) ? 1 : 0);
        }

        /// <summary>
        /// Saved as 1 for locked and 0 for unlocked under the key that Load reads.
        /// </summary>
        public void Lock()
        {
            if (!this.IsLocked)
                this.IsLocked = true;
            if (!this.IsClone)
                SaveManager.I.SetInt(this.Type + "_" + SaveKey.CharacterIsLocked, (this.IsLocked) ? 1 : 0);
        }
                
        /// <summary>
        /// Saves 0 for a non-clone, matching Load's lock check.
        /// </summary>
        public void Unlock()
        {
            if (this.IsLocked)
                this.IsLocked = false;
            if (!this.IsClone)
                SaveManager.I.SetInt(this.Type + "_" + SaveKey.CharacterIsLocked, (this.IsLocked) ? 1 : 0);
        }              

        /// <summary>
        /// Stores the absolute value, so -50 becomes 50, saves it for a non-clone and recomputes
        /// Level without raising OnLevel. _levels is used unchecked here, so SetLevels must have
        /// run.
        /// </summary>
        public void SetExperience(float value)
        {
            this.Experience.Value = Math.Abs(value);
            if (!this.IsClone)
                SaveManager.I.SetFloat(this.Type + "_" + SaveKey.CharacterExperience, this.Experience.Value);
            this.Level = this._levels.GetLevelByExperience(this.Experience.Value);
        }

        /// <summary>
        /// Adds the value as given, without Math.Abs, and saves the total. When levels exist it
        /// compares the level Number before and after, so OnLevel fires once per call however many
        /// levels were crossed.
        /// </summary>
        public void AddExperience(float value)
        {
            this.Experience.Value += value;            
            if (!this.IsClone)
                SaveManager.I.SetFloat(this.Type + "_" + SaveKey.CharacterExperience, this.Experience.Value);
            DebugManager.Log("AddExperience " + Experience.Value + " _levels = " + _levels);
            if (this._levels != null)
            {
                Level oldLevel = this.Level;
                this.Level = this._levels.GetLevelByExperience(this.Experience.Value);
                if (oldLevel.Number != this.Level.Number)
                    if (this._onLevel != null)
                    {
                        DebugManager.Log("Character OnLevel");
                        this._onLevel();
                    }
            }
        }

        /// <summary>
        /// Acts only when the index changes. Without avatar permission the index is forced to 0,
        /// and negative values clamp to 0. Once Avatars is attached, a null entry at the requested
        /// index resets it to 0 with no save or event. Otherwise the index is saved for a non-clone
        /// and OnAvatar fires. Before Avatars is attached, the index is stored unchecked.
        /// </summary>
        public void SetAvatarIndex(int index)
        {            
            if (this.AvatarIndex != index)
            {
                this.AvatarIndex = (this.CanUseAvatar) ? Math.Max(0, index) : 0;
                if (this.Avatars != null)
                {
                    if (this.Avatars[index] == null)
                    {
                        this.AvatarIndex = 0;
                        return;
                    }                                                            
                    if (!IsClone)
                        SaveManager.I.SetInt(this.Type + "_" + SaveKey.CharacterAvatar, this.AvatarIndex);
                    if (this._onAvatar != null)
                        this._onAvatar();
                }
            }
        }

        /// <summary>
        /// Mirrors SetAvatarIndex for auras. The clamped index is checked against Auraes, and a
        /// null entry resets it to 0 without saving. Otherwise it is saved for a non-clone and
        /// OnAura fires.
        /// </summary>
        public void SetAuraIndex(int index)
        {
            DebugManager.Log("SetAuraIndex AuraIndex = " + AuraIndex + " index = " + index);
            if (this.AuraIndex != index)
            {
                this.AuraIndex = (this.CanUseAura) ? Math.Max(0, index) : 0;
                if (this.Auraes != null)
                {
                    if (this.Auraes[this.AuraIndex] == null)
                    {
                        this.AuraIndex = 0;
                        return;
                    }
                    if (!IsClone)
                        SaveManager.I.SetInt(this.Type + "_" + SaveKey.CharacterAura, this.AuraIndex);
                    if (this._onAura != null)
                        this._onAura();
                }
            }
        }

        
        
        /// <summary>
        /// Restores lock, availability, experience, avatar and aura in that order. Missing lock and
        /// availability entries fall back to GetDefault, so default types start unlocked and
        /// available and all others start locked and unavailable. Lock/Unlock and Open/Close write
        /// the resolved value straight back. No sequences are attached yet, so Level stays unset
        /// and the saved indices are stored unchecked.
        /// </summary>
        private void Load()
        {
            #region Locked
            if (SaveManager.I.GetInt(this.Type + "_" + SaveKey.CharacterIsLocked, (this.GetDefault()) ? 0 : 1) == 1)
                this.Lock();
            else
                this.Unlock();
            #endregion
            #region Availablity
            if (SaveManager.I.GetInt(this.Type + "_" + SaveKey.CharacterIsAvailable, (this.GetDefault()) ? 1 : 0) == 1)
                this.Open();
            else
                this.Close();
			if(this.Type == CharacterType.Kangaroo)
				DebugManager.Log (this.Type + " IsAvailable + " + this.IsAvailable + " value = " + SaveManager.I.GetInt (this.Type + "_" + SaveKey.CharacterIsAvailable, (this.GetDefault ()) ? 1 : 0) + " IsLocked = " + this.IsLocked + " value = " + SaveManager.I.GetInt (this.Type + "_" + SaveKey.CharacterIsLocked, (this.GetDefault()) ? 0 : 1));
			
            #endregion
            #region Experience
            // SetExperience would dereference the still-null _levels here, while AddExperience
            // checks for it.
            this.AddExperience(SaveManager.I.GetFloat(this.Type + "_" + SaveKey.CharacterExperience));
            #endregion
            #region SetAvatarIndex 
            this.SetAvatarIndex(SaveManager.I.GetInt(this.Type + "_" + SaveKey.CharacterAvatar));
            #endregion
            #region SetAuraIndex 
            this.SetAuraIndex(SaveManager.I.GetInt(this.Type + "_" + SaveKey.CharacterAura));
            #endregion
        }       


        /// <summary>
        /// True for the four types that start unlocked and available when nothing has been saved.
        /// </summary>
        private bool GetDefault()
        {
            if(this.Type == CharacterType.TigerBlue
                || this.Type == CharacterType.Pantera
                || this.Type == CharacterType.Panda
                || this.Type == CharacterType.Bull)
                return true;
            return false;
        }
    }        
}
