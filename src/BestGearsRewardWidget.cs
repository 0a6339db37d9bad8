using com.VelteRel.Games.TribalFight;

/// <summary>
/// Shows one best gears reward message, the item won; the window drops the widget once the item is
/// unlocked and its message has left the inbox.
/// </summary>
public class BestGearsRewardWidget : HasParameter
{
    public UILabel ItemNameLabel;

    public IBestGearsRewardWidgetArg Parameter
    {
        get
        {
            return (IBestGearsRewardWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (this.ItemNameLabel != null)
        {
            this.ItemNameLabel.text = LocalizationManager.Text("item." + this.Parameter.Item.Id + ".name");
        }
    }

    /// <summary>
    /// Bound to the button. It does nothing until a parameter has been assigned.
    /// </summary>
    public void Unlock()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Unlock(null);
        }
    }
}
