/*
 * Inbox window that lists revenge, brutal-top reward and best-gears reward messages as widgets in
 * one grid, plus a single reward widget. Awake builds the argument, which snapshots the messages
 * from InBoxManager. ReadParameter then creates or reuses widgets, destroys those whose message id
 * is gone, and subscribes to change notifications. Each change reruns the same create-then-remove
 * pass, and Hide unsubscribes both links. Widgets sit in three per-type lists whose positions
 * match the message arrays, so existing widgets are rebound rather than recreated.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using UnityEngine;

public class WindowInBox : NGUIWindow
{
    /// <summary>
    /// Prefabs are cloned when a message type needs more widgets than its list holds.
    /// </summary>
    public RevengeWidget RevengeWidgetPref;
    public BrutalRewardWidget BrutalRewardWidgetPref;
    public BestGearsRewardWidget BestGearsRewardWidgetPref;
    public RewardWidget RewardWidget;
    public UIGrid MessagesGrid;
    public Transform NonexistentContainer;

    /// <summary>
    /// Per-type widget pools; after CreateWidgets, index i holds the widget for message i of that
    /// type.
    /// </summary>
    private List<HasParameter> _widgetsRevenge;
    private List<HasParameter> _widgetsBrutal;
    private List<HasParameter> _widgetsBestGears;

    public IWindowInBoxArg Parameter
    {
        get
        {
            return (IWindowInBoxArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (this.RewardWidget)
        {
            this.RewardWidget.Parameter = new RewardWidgetArg();
        }

        // Creating first fills the pools, then pruning drops widgets whose message ids the manager
        // no longer has.
        this.CreateWidgets();
        this.RemoveNonexistentWidgets();

        // Subscribe ties the argument to InBoxManager, and OnChanged then carries changes to this
        // window; Hide undoes both.
        this.Parameter.Subscribe();
        this.Parameter.OnChanged += this.OnChangedHandler;
    }

    protected override void Awake()
    {
        base.Awake();
        // The window builds its own argument, so the message snapshot is taken when this object
        // awakens.
        Parameter = new WindowInBoxArg();
    }

    void Start()
    {
        transform.localPosition = Vector3.zero + new Vector3(0,0,-500.0f);
    }

    private void CreateWidgets()
    {
        // Nothing is built unless the argument, the grid and the revenge prefab are present.
        if (this.Parameter != null && this.MessagesGrid != null && this.RevengeWidgetPref)
        {
            // Lists are created once and kept across change passes so widgets can be reused.
            if (this._widgetsRevenge == null)
            {
                this._widgetsRevenge = new List<HasParameter>();
            }

            if (this._widgetsBrutal == null)
            {
                this._widgetsBrutal = new List<HasParameter>();
            }

            if (this._widgetsBestGears == null)
            {
                this._widgetsBestGears = new List<HasParameter>();
            }

            var count = this.Parameter.Revenges.Length;

            for (var i = 0; i < count; i++)
            {
                RevengeWidget revengeWidget;

                // Reuse path: the pooled widget at this index is reactivated and bound to the new
                // message. E.g. with 2 pooled widgets and 3 revenges, indexes 0 and 1 are rebound
                // and index 2 is instantiated.
                if (this._widgetsRevenge.Count > i)
                {
                    revengeWidget = this._widgetsRevenge[i] as RevengeWidget;
                    revengeWidget.gameObject.SetActive(true);
                    revengeWidget.Parameter = new RevengeWidgetArg(this.Parameter.Revenges[i] as InBoxMessageRevenge);
                }
                else
                {
                    // Otherwise a new widget is cloned, parented under the grid and appended,
                    // keeping list index equal to message index.
                    revengeWidget = Instantiate(this.RevengeWidgetPref) as RevengeWidget;

                    if (revengeWidget)
                    {
                        this.AddToGrid(revengeWidget.transform, this.MessagesGrid.transform);
                        revengeWidget.Parameter = new RevengeWidgetArg(this.Parameter.Revenges[i] as InBoxMessageRevenge);
                        this._widgetsRevenge.Add(revengeWidget);
                    }
                }
            }

            count = this.Parameter.BrutalTopRewards.Length;

            for (var i = 0; i < count; i++)
            {
                BrutalRewardWidget brutalRewardWidget;

                if (this._widgetsBrutal.Count > i)
                {
                    brutalRewardWidget = this._widgetsBrutal[i] as BrutalRewardWidget;
                    brutalRewardWidget.gameObject.SetActive(true);
                    brutalRewardWidget.Parameter = new BrutalRewardWidgetArg(this.Parameter.BrutalTopRewards[i] as InBoxMessageBrutalTopReward);
                }
                else
                {
                    brutalRewardWidget = Instantiate(this.BrutalRewardWidgetPref) as BrutalRewardWidget;

                    if (brutalRewardWidget)
                    {
                        this.AddToGrid(brutalRewardWidget.transform, this.MessagesGrid.transform);
                        brutalRewardWidget.Parameter = new BrutalRewardWidgetArg(this.Parameter.BrutalTopRewards[i] as InBoxMessageBrutalTopReward);
                        this._widgetsBrutal.Add(brutalRewardWidget);
                    }
                }
            }

            count = this.Parameter.BestGearsRewards.Length;

            for (var i = 0; i < count; i++)
            {
                BestGearsRewardWidget bestGearsRewardWidget;

                if (this._widgetsBestGears.Count > i)
                {
                    bestGearsRewardWidget = this._widgetsBestGears[i] as BestGearsRewardWidget;
                    bestGearsRewardWidget.gameObject.SetActive(true);
                    bestGearsRewardWidget.Parameter = new BestGearsRewardWidgetArg(this.Parameter.BestGearsRewards[i] as InBoxMessageBestGearsReward);
                }
                else
                {
                    bestGearsRewardWidget = Instantiate(this.BestGearsRewardWidgetPref) as BestGearsRewardWidget;

                    if (bestGearsRewardWidget)
                    {
                        this.AddToGrid(bestGearsRewardWidget.transform, this.MessagesGrid.transform);
                        bestGearsRewardWidget.Parameter = new BestGearsRewardWidgetArg(this.Parameter.BestGearsRewards[i] as InBoxMessageBestGearsReward);
                        this._widgetsBestGears.Add(bestGearsRewardWidget);
                    }
                }
            }

            // Enabling the grid and requesting a reposition lays out rows that were just added or
            // reactivated.
            this.MessagesGrid.enabled = true;
            this.MessagesGrid.Reposition();
            this.MessagesGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Resets local position, rotation and scale after parenting so the row takes the grid's frame;
    /// does nothing if either transform is missing.
    /// </summary>
    private void AddToGrid(Transform child, Transform parent)
    {
        if (!child || !parent)
        {
            return;
        }

        child.parent = parent;
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
    }

    private void RemoveNonexistentWidgets()
    {
        if (this.Parameter != null && this.MessagesGrid != null && this.RevengeWidgetPref && this._widgetsRevenge != null)
        {
            GameObject gameObjectToDestroy;

            for (var i = 0; i < this._widgetsRevenge.Count; i++)
            {
                // Checks the id of the message each widget was last bound to against the manager's
                // current messages.
                if (!this.Parameter.HasMessage((this._widgetsRevenge[i] as RevengeWidget).Parameter.MessageId))
                {
                    gameObjectToDestroy = this._widgetsRevenge[i].gameObject;
                    // Removal shifts later items down, so i-- revisits the same index. E.g.
                    // removing index 1 of [a, b, c] moves c to index 1, which is checked next.
                    this._widgetsRevenge.Remove(this._widgetsRevenge[i]);
                    // DestroyImmediate removes the object right away rather than at frame end, so
                    // the reposition below sees only surviving rows.
                    NGUITools.DestroyImmediate(gameObjectToDestroy);
                    i--;
                }
            }

            for (var i = 0; i < this._widgetsBrutal.Count; i++)
            {
                if (!this.Parameter.HasMessage((this._widgetsBrutal[i] as BrutalRewardWidget).Parameter.MessageId))
                {
                    gameObjectToDestroy = this._widgetsBrutal[i].gameObject;
                    this._widgetsBrutal.Remove(this._widgetsBrutal[i]);
                    NGUITools.DestroyImmediate(gameObjectToDestroy);
                    i--;
                }
            }

            for (var i = 0; i < this._widgetsBestGears.Count; i++)
            {
                if (!this.Parameter.HasMessage((this._widgetsBestGears[i] as BestGearsRewardWidget).Parameter.MessageId))
                {
                    gameObjectToDestroy = this._widgetsBestGears[i].gameObject;
                    this._widgetsBestGears.Remove(this._widgetsBestGears[i]);
                    NGUITools.DestroyImmediate(gameObjectToDestroy);
                    i--;
                }
            }

            this.MessagesGrid.enabled = true;
            this.MessagesGrid.Reposition();
            this.MessagesGrid.repositionNow = true;
        }
    }

    public override void Show()
    {
        base.Show();

        // The grid is laid out again every time the window is shown.
        this.MessagesGrid.enabled = true;
        this.MessagesGrid.Reposition();
        this.MessagesGrid.repositionNow = true;
    }

    public override void Hide()
    {
        // Both links are cut so a hidden window no longer rebuilds on inbox changes.
        if (this.Parameter != null)
        {
            this.Parameter.Unsubscribe();
            this.Parameter.OnChanged -= this.OnChangedHandler;
        }

        base.Hide();
    }

    /// <summary>
    /// Rebinds from the argument's arrays, then prunes against the manager's live ids.
    /// </summary>
    private void OnChangedHandler()
    {
        this.CreateWidgets();
        this.RemoveNonexistentWidgets();
    }
}
