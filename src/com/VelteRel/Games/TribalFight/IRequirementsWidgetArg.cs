/*
 * Requirement parameter: availability, message, and a price in a currency with HasPrice and Buy.
 * It also has Init, Subscribe and Unsubscribe calls and events for avatar, aura and level.
 */
using System;

namespace com.VelteRel.Games.TribalFight
{
    public interface IRequirementsWidgetArg : IParameter
    {
        event Action OnAvatar;
        event Action OnAura;
        event Action OnLevel;
        bool IsAvailable { get; }
        string Message { get; }
        bool HasPrice { get; }
        int Price { get; }
        com.VelteRel.CurrencyType Currency { get; }
        void Buy();
        void Init();
        void Subscribe();
        void Unsubscribe();
    }
}
