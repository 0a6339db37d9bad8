/*
 * Gives the model widget one character's type, items, avatar index and aura index, and re-raises
 * that character's six events as this arg's own events. The widget calls Subscribe when the arg
 * becomes its parameter and Unsubscribe when the arg is replaced or the widget is destroyed.
 * Character events reach the widget only between those two calls. Each property reads the
 * character on every access, so nothing is cached.
 */
using System;
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using Char = com.VelteRel.Games.TribalFight.Data.Characters.Character;
using _I = com.VelteRel.Games.TribalFight.Items.Data;
using _Trbl = com.VelteRel.Games.TribalFight;
using _Char = com.VelteRel.Games.TribalFight.Data.Characters;

/// <summary>
/// Adapts a Character to the widget's interface and re-raises the character's events; call
/// Subscribe before use and Unsubscribe when it is replaced.
/// </summary>
public class CharacterModelWidgetArg : ICharacterModelWidgetArg, IParameter
{
    Char _character;

    /// <summary>
    /// There is no null check, so a null character makes every property and Subscribe throw
    /// NullReferenceException.
    /// </summary>
    public CharacterModelWidgetArg(Char character)
    {
        _character = character;
    }

    public _Trbl.CharacterType CharacterType { get { return _character.Type; } }
    public _I.Item[] Items{ get { return _character.Items;} }
    public int Avatar { get { return _character.AvatarIndex;} }
    
    public event Action OnAvatar;
    public event Action OnAura;
    public event Action<_I.Item> OnTry;
    public event Action<_I.Item> OnCancelTry;
    public event Action<_I.Item[]> OnEquiped;
    public event Action<_I.Item[]> OnUnequiped;

    /// <summary>
    /// The widget passes this index to AuraController only while ShowAura is on, and 0 otherwise.
    /// </summary>
    public int Aura { get { return _character.AuraIndex; } }

    /// <summary>
    /// Calling this twice without Unsubscribe between would relay every event twice.
    /// </summary>
    public void Subscribe()
    {
        _character.OnAvatar += OnAvatarHandler;
        _character.OnAura += OnAuraHandler;
        _character.OnTry += OnTryHandler;
        _character.OnCancelTry += OnCancelTryHandler;
        _character.OnEquiped += OnEquipedHandler;
        _character.OnUnequiped += OnUnequipedHandler;
    }

    /// <summary>
    /// Removing a handler that was never added leaves a C# event unchanged, so calling Unsubscribe
    /// before any Subscribe is harmless.
    /// </summary>
    public void Unsubscribe()
    {
        _character.OnAvatar -= OnAvatarHandler;
        _character.OnAura -= OnAuraHandler;
        _character.OnTry -= OnTryHandler;
        _character.OnCancelTry -= OnCancelTryHandler;
        _character.OnEquiped -= OnEquipedHandler;
        _character.OnUnequiped -= OnUnequipedHandler;
    }

    /// <summary>
    /// Each relay checks for null, so a character event fired while no widget listens is dropped
    /// instead of throwing.
    /// </summary>
    void OnAvatarHandler()
    {
        if (OnAvatar != null)
        {
            OnAvatar();
        }
    }

    void OnAuraHandler()
    {
        if (OnAura != null)
        {
            OnAura();
        }
    }

    void OnTryHandler(_I.Item item)
    {
        if (OnTry != null)
        {
            OnTry(item);
        }
    }

    void OnCancelTryHandler(_I.Item item)
    {
        if (OnCancelTry != null)
        {
            OnCancelTry(item);
        }
    }

    void OnEquipedHandler(_I.Item[] items)
    {
        if (OnEquiped != null)
        {
            OnEquiped(items);
        }
    }

    void OnUnequipedHandler(_I.Item[] items)
    {
        if (OnUnequiped != null)
        {
            OnUnequiped(items);
        }
    }
}
