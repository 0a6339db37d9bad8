/*
 * Reward parameter: silver, scroll fragments, an IsHasReward flag, and Collect with a completion
 * callback.
 */
using System;

namespace com.VelteRel.Games.TribalFight
{
    public interface IRewardWidgetArg : IParameter
    {
        string MessageId { get; }
        int Silver { get; }
        int ScrollFragments { get; }
        void Collect(Action callback);
        bool IsHasReward { get; }
    }
}
