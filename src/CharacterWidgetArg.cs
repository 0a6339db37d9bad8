//--------------------------------------------------------------------------------
// CharacterWidgetArg.cs
//--------------------------------------------------------------------------------
using System;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;

using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;

//--------------------------------------------------------------------------------
public class CharacterWidgetArg : ICharacterWidgetArg
{
    /// <summary>
    /// This character is held for the lifetime of the argument. Each property reads it on every
    /// call, so values track the character's current state rather than a copy taken at
    /// construction.
    /// </summary>
    private Character           _character;

    //--------------------------------------------------------------------------------
    public CharacterWidgetArg(Character character)
    {
        // Building the argument hooks no events, and nothing is relayed until Subscribe is called.
        _character = character;
    }

    //--------------------------------------------------------------------------------
    #region IParameter events
    public event Action         OnLevel;
    /// <summary>
    /// Each event is raised only while subscribed, by a private handler that checks for listeners
    /// and then relays the matching source event.
    /// </summary>
    public event Action         OnAvatar;
    public event Action         OnAura;
    /// <summary>
    /// Item events carry the item from their source. Try and Unequip are applied to the character
    /// before they are relayed.
    /// </summary>
    public event Action<Item>   OnTry;
    public event Action<Item>   OnCancelTry;
    public event Action<Item>   OnEquiped;
    public event Action<Item>   OnUnequiped;
    #endregion

    //--------------------------------------------------------------------------------
    #region IParameter properties
    public CharacterType CharacterType
    {
        get { return _character.Type; }
    }
    public string Name
    {
        // TigerBlue gets a fixed name; every other type uses its enum name, which CharacterWidget
        // then turns into a localisation key.
        get { return _character.Type == CharacterType.TigerBlue ? "Tiger" : CharacterType.ToString(); }
    }
    public int Health
    {
        get { return _character.Health; }
    }
    public float Damage
    {
        // Converts the factor to percent with one decimal, for example 0.1234 gives 12.3.
        get { return (float)System.Math.Round((double)(_character.Damage * 100f), 1); }
    }
    /// <summary>
    /// Spell is returned as a raw fraction, unlike Damage, which is already a percent.
    /// CharacterWidget multiplies it by 100 for display.
    /// </summary>
    public float Spell
    {
        get { return _character.SpellDamage; }
    }
    public int Experience                       
    {
        get { return (int)_character.Experience.Value; }
    }
    /// <summary>
    /// This comes from the current level, so it changes on level up. CharacterWidget divides
    /// Experience by it to fill the bar.
    /// </summary>
    public int ExperienceMax                    
    {
        get { return (int)_character.Level.ExperienceMax; }
    }
    public int Level                            
    {
        // Level numbers start at zero, so one is added for display; level 0 is shown as 1.
        get { return (int)_character.Level.Number + 1; }
    }
    /// <summary>
    /// This is an index into the character's avatar list. RequirementsWidgetArg uses the same index
    /// to read the avatar's Number for the AvatarLevel check.
    /// </summary>
    public int Avatar
    {
        get { return _character.AvatarIndex; }
    }
    /// <summary>
    /// This is an index into the aura slots. AuraRequirementsWidgetArg reads Auraes at AuraIndex
    /// the same way, and a slot there may be empty.
    /// </summary>
    public int Aura
    {
        get { return _character.AuraIndex; }
    }
    public bool IsLastLevel
    {
        // True only when the current level number equals the maximum level number.
        get { return _character.Level.Number == _character.LevelMax.Number; }
    }
    public CharacterSpeedType Speed
    {
        get { return _character.Speed; }
    }
    #endregion

    //--------------------------------------------------------------------------------
    #region IParameter methods
    public void Subscribe()
    {
        // Item events come from the shared ItemsManager, and level, aura, avatar and cancel-try
        // events from the character itself.
        ItemsManager.I.OnTry                            += OnTryHandler;
        ItemsManager.I.OnEquiped                        += OnEquipedHandler;
        ItemsManager.I.OnUnequiped                      += OnUnequipedHandler;

        // Handlers are added without any check, so a second Subscribe before Unsubscribe would
        // relay every event twice. CharacterWidget keeps the calls paired.
        _character.OnLevel                              += OnLevelHandler;
        _character.OnCancelTry                          += OnCancelTryHandler;
        _character.OnAura                               += OnAuraHandler;
        _character.OnAvatar                             += OnAvatarHandler;

    }

    //--------------------------------------------------------------------------------
    public void Unsubscribe()
    {
        // Removing a handler that is not attached leaves a C# event unchanged, so calling
        // Unsubscribe without an earlier Subscribe has no effect.
        ItemsManager.I.OnTry                            -= OnTryHandler;
        ItemsManager.I.OnEquiped                        -= OnEquipedHandler;
        ItemsManager.I.OnUnequiped                      -= OnUnequipedHandler;

        // This must name the same character as Subscribe did, and it does because _character is
        // never reassigned.
        _character.OnLevel                              -= OnLevelHandler;
        _character.OnCancelTry                          -= OnCancelTryHandler;
        _character.OnAura                               -= OnAuraHandler;
        _character.OnAvatar                             -= OnAvatarHandler;
    }
    #endregion

    //--------------------------------------------------------------------------------
    private void OnLevelHandler()
    {
        // A field-like event with no listeners is null, and raising it would throw, so every relay
        // below checks first.
        if (OnLevel != null)
        {
            OnLevel();
        }
    }

    //--------------------------------------------------------------------------------
    private void OnTryHandler(Item item)
    {
        // The character tries the item on before listeners hear about it, so a redraw already sees
        // the new stats.
        _character.Try(item);

        if (OnTry != null)
        {
            OnTry(item);
        }
    }

    //--------------------------------------------------------------------------------
    private void OnCancelTryHandler(Item item)
    {
        // Unlike Try, the character is not changed here, because this event comes from the
        // character itself.
        if (OnCancelTry != null)
        {
            OnCancelTry(item);
        }
    }

    //--------------------------------------------------------------------------------
    private void OnEquipedHandler(Item item)
    {
        // Equip is relayed without equipping the character. CharacterWidget's UpdateData re-equips
        // the whole team with the manager's items instead.
        if (OnEquiped != null)
        {
            OnEquiped(item);
        }
    }

    //--------------------------------------------------------------------------------
    private void OnUnequipedHandler(Item item)
    {
        // The item is removed from the character before listeners are told, for the same reason.
        _character.Unequip(item);

        if (OnUnequiped != null)
        {
            OnUnequiped(item);
        }
    }

    //--------------------------------------------------------------------------------
    private void OnAvatarHandler()
    {
        if (OnAvatar != null)
        {
            OnAvatar();
        }
    }

    //--------------------------------------------------------------------------------
    private void OnAuraHandler()
    {
        if (OnAura != null)
        {
            OnAura();
        }
    }
}
