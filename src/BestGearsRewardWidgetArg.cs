using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;

/// <summary>
/// Binds one best gears reward message to the item unlock; an unlocked item's message leaves the
/// inbox before the callback runs.
/// </summary>
public class BestGearsRewardWidgetArg : IBestGearsRewardWidgetArg
{
    /// <summary>
    /// The reward must hold at least one item; only the first is shown and unlocked.
    /// </summary>
    private InBoxMessageBestGearsReward _reward;
    private Action _callback;

    public BestGearsRewardWidgetArg(InBoxMessageBestGearsReward reward)
    {
        this._reward = reward;
    }

    public string MessageId
    {
        get
        {
            return this._reward.Id;
        }
    }

    public Item Item
    {
        get
        {
            return this._reward.Items[0];
        }
    }

    public void Unlock(Action callback)
    {
        this._callback = callback;
        // Subscribed before Unlock, so an event raised during that call is still caught.
        ItemsManager.I.OnUnlocked += this.OnUnlockedHandler;
        ItemsManager.I.Unlock(this.Item);
    }

    private void OnUnlockedHandler(Item item)
    {
        // OnUnlocked fires for other items too; those leave this handler subscribed.
        if (item != this.Item)
        {
            return;
        }
        ItemsManager.I.OnUnlocked -= this.OnUnlockedHandler;
        InBoxManager.I.Messages.Remove(this._reward);
        if (this._callback != null)
        {
            this._callback();
        }
    }
}
