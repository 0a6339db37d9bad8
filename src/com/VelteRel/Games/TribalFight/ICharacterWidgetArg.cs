/*
 * Parameter for a character panel: name, health, damage, spell, experience against ExperienceMax,
 * level, last-level flag, avatar, aura and speed. It raises events for level, avatar, aura, try-on
 * and equip changes. Unlike ICharacterModelWidgetArg, its equip and unequip events carry a single
 * Item, not an array.
 */
using System;
using com.VelteRel.Games.TribalFight.Items.Data;

namespace com.VelteRel.Games.TribalFight
{
    public interface ICharacterWidgetArg : IParameter
    {
        event Action OnLevel;
        event Action OnAvatar;
        event Action OnAura;
        event Action<Item> OnTry;
        event Action<Item> OnCancelTry;
        event Action<Item> OnEquiped;
        event Action<Item> OnUnequiped;
        CharacterType CharacterType { get; }
        string Name { get; }
        int Health { get; }
        float Damage { get; }
        float Spell { get; }
        int Experience { get; }
        int ExperienceMax { get; }
        int Level { get; }
        int Avatar { get; }
        int Aura { get; }
        CharacterSpeedType Speed { get; }
        bool IsLastLevel { get; }
        void Subscribe();
        void Unsubscribe();
    }
}
