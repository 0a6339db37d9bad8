using com.VelteRel.Games.TribalFight;

/// <summary>
/// Shows the inbox reward to collect, silver and scroll fragments; hidden while there is none.
/// </summary>
public class RewardWidget : HasParameter
{
    public UILabel SilverLabel;
    public UILabel ScrollFragmentsLabel;

    public IRewardWidgetArg Parameter
    {
        get
        {
            return (IRewardWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        this.gameObject.SetActive(this.Parameter.IsHasReward);
        if (this.SilverLabel != null)
        {
            this.SilverLabel.text = "+" + this.Parameter.Silver.ToString();
        }
        if (this.ScrollFragmentsLabel != null)
        {
            this.ScrollFragmentsLabel.text = "+" + this.Parameter.ScrollFragments.ToString();
        }
    }

    /// <summary>
    /// Bound to the button; the widget reads its parameter again once the reward is collected.
    /// </summary>
    public void Collect()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Collect(this.ReadParameter);
        }
    }
}
