/*
 * Parameter for a character model view, giving the character type, item array, avatar and aura. It
 * raises events for avatar, aura, try-on and cancel, and for equipping or unequipping item arrays,
 * and has Subscribe and Unsubscribe calls.
 */
using System;
using com.VelteRel.Games.TribalFight.Items.Data;

namespace com.VelteRel.Games.TribalFight
{
    public interface ICharacterModelWidgetArg : IParameter
    {
        event Action OnAvatar;
        event Action OnAura;
        event Action<Item> OnTry;
        event Action<Item> OnCancelTry;
        event Action<Item[]> OnEquiped;
        event Action<Item[]> OnUnequiped;
        CharacterType CharacterType { get; }
        Item[] Items { get; }
        int Avatar { get; }
        int Aura { get; }
        void Subscribe();
        void Unsubscribe();
    }
}
