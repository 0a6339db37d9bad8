/*
 * Rage parameter: rage value, SuperKick and SimpleKick actions, super, kick and punch hit states,
 * an IsMy flag, and OnPhase and OnRage events.
 */
using System;

namespace com.VelteRel.Games.TribalFight
{
    public interface IRageWidgetArg : IParameter
    {
        event Action OnPhase;
        event Action OnRage;
        float Rage { get; }
        void SuperKick();
        void SimpleKick();
        RageHitState SuperHitState { get; }
        RageHitState KickHitState { get; }
        RageHitState PunchHitState { get; }
        bool IsMy { get; }
    }
}
