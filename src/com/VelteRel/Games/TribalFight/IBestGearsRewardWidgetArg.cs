/*
 * Reward parameter carrying a message id and an Item; Unlock takes a completion callback.
 */
using System;
using com.VelteRel.Games.TribalFight.Items.Data;

namespace com.VelteRel.Games.TribalFight
{
    public interface IBestGearsRewardWidgetArg : IParameter
    {
        string MessageId { get; }
        Item Item { get; }
        void Unlock(Action callback);
    }
}
