/*
 * Serves the reward widget from the first reward message in the inbox and collects it through the
 * awards manager, subscribing to its success and failure events for one request at a time.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Awards;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using com.VelteRel.Web;

/// <summary>
/// Binds the inbox's first reward message to the award collect request; a collected reward leaves
/// the inbox before the callback runs.
/// </summary>
public class RewardWidgetArg : IRewardWidgetArg
{
    private InBoxMessageReward _reward;
    private Action _callback;

    public RewardWidgetArg()
    {
        var rewards = InBoxManager.I.Messages.Get(InBoxMessageType.Reward);
        // When the inbox holds no reward message, a new reward with id "none" is made so the
        // getters below still have an object to read.
        this._reward = rewards.Length > 0 ? rewards[0] as InBoxMessageReward : new InBoxMessageReward("none");
    }

    public string MessageId
    {
        get
        {
            return this._reward.Id;
        }
    }

    public int Silver
    {
        get
        {
            return this._reward.Get(InBoxMessageRewardType.Silver);
        }
    }

    public int ScrollFragments
    {
        get
        {
            return this._reward.Get(InBoxMessageRewardType.ScrollFragmente);
        }
    }

    public bool IsHasReward
    {
        get
        {
            // Checked against the inbox on each read, so it turns false once the collect handler
            // has removed the reward messages.
            return InBoxManager.I.Messages.Has(this._reward.Id);
        }
    }

    public void Collect(Action callback)
    {
        this._callback = callback;
        // Both handlers are attached before the request is sent, and each handler detaches both,
        // so whichever outcome comes first ends the subscription.
        AwardsManager.I.OnCollected += this.OnCollectedHandler;
        AwardsManager.I.OnCollectedFaild += this.OnCollectedFaildHandler;
        AwardsManager.I.CollectAwards();
    }

    private void OnCollectedHandler()
    {
        AwardsManager.I.OnCollected -= this.OnCollectedHandler;
        AwardsManager.I.OnCollectedFaild -= this.OnCollectedFaildHandler;
        // Removes all messages of the reward type that the inbox holds, not only the one shown,
        // before the callback lets the widget read IsHasReward again.
        InBoxManager.I.Messages.Remove(InBoxManager.I.Messages.Get(InBoxMessageType.Reward));
        if (this._callback != null)
        {
            this._callback();
        }
    }

    private void OnCollectedFaildHandler(WebError error)
    {
        AwardsManager.I.OnCollected -= this.OnCollectedHandler;
        AwardsManager.I.OnCollectedFaild -= this.OnCollectedFaildHandler;
    }
}
