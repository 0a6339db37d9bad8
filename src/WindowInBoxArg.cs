/*
 * Inbox window argument that, on construction, snapshots the revenge, brutal-top and best-gears
 * message arrays and the first reward message from InBoxManager. HasMessage queries the manager's
 * current list rather than the snapshot. Subscribe and Unsubscribe attach and detach its handler
 * on the manager's OnChanged, which it relays to its own OnChanged listeners.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;

public class WindowInBoxArg : IWindowInBoxArg
{
    private Action _onChanged;
    private IInBoxMessage[] _revenges;
    private IInBoxMessage[] _brutalTopRewards;
    private IInBoxMessage[] _bestGearsRewards;
    private IInBoxMessage _rewards;

    public WindowInBoxArg()
    {
        this._revenges = InBoxManager.I.Messages.Get(InBoxMessageType.Revenge);
        this._brutalTopRewards = InBoxManager.I.Messages.Get(InBoxMessageType.BrutalTopReward);
        this._bestGearsRewards = InBoxManager.I.Messages.Get(InBoxMessageType.BestGearsReward);

        var rewards = InBoxManager.I.Messages.Get(InBoxMessageType.Reward);
        // With no reward message, a placeholder InBoxMessageReward built with "none" is used, so
        // Rewards is never null.
        this._rewards = rewards != null && rewards.Length > 0 ? rewards[0] : new InBoxMessageReward("none");
    }

    /// <summary>
    /// Explicit add and remove over a private delegate, so only this class raises the event.
    /// </summary>
    public event Action OnChanged
    {
        add
        {
            this._onChanged += value;
        }

        remove
        {
            this._onChanged -= value;
        }
    }

    public IInBoxMessage[] Revenges
    {
        get
        {
            return this._revenges;
        }
    }

    public IInBoxMessage[] BrutalTopRewards
    {
        get
        {
            return this._brutalTopRewards;
        }
    }

    public IInBoxMessage[] BestGearsRewards
    {
        get
        {
            return this._bestGearsRewards;
        }
    }

    public IInBoxMessage Rewards
    {
        get
        {
            return this._rewards;
        }
    }

    public bool HasMessage(string messageId)
    {
        return InBoxManager.I.Messages.Has(messageId);
    }

    public void Subscribe()
    {
        // Pair each Subscribe with one Unsubscribe; subscribing twice relays every change twice.
        InBoxManager.I.OnChanged += this.OnChangedHandler;
    }

    public void Unsubscribe()
    {
        InBoxManager.I.OnChanged -= this.OnChangedHandler;
    }

    public bool IsTutorialMode
    {
        get;
        private set;
    }

    private void OnChangedHandler()
    {
        this.FireEventOnChanged();
    }

    private void FireEventOnChanged()
    {
        // The null check avoids invoking the delegate when there are no listeners.
        if (this._onChanged != null)
        {
            this._onChanged();
        }
    }
}
