using com.VelteRel.Games.TribalFight;

/// <summary>
/// Shows one brutal top reward message: the opponent's head icon, the challenge cost and the time
/// left; the challenge button works only when the challenge is ready.
/// </summary>
public class BrutalRewardWidget : HasParameter
{
    public CharacterHeadIconWidget CharacterHeadIconWidget;
    public UILabel CostLabel;
    public UILabel TimerLabel;
    public UIButton ChallengeButton;

    public IBrutalRewardWidgetArg Parameter
    {
        get
        {
            return (IBrutalRewardWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (this.CharacterHeadIconWidget != null)
        {
            this.CharacterHeadIconWidget.Parameter = new CharacterHeadIconSmallWidgetArg(this.Parameter.Character);
        }
        if (this.CostLabel != null)
        {
            this.CostLabel.text = this.Parameter.Cost.ToString();
        }
        if (this.TimerLabel != null)
        {
            this.TimerLabel.text = this.Parameter.Timer.ToString();
        }
        if (this.ChallengeButton != null)
        {
            this.ChallengeButton.isEnabled = this.Parameter.IsReady;
        }
    }

    /// <summary>
    /// Bound to the button. It does nothing until a ready challenge has been assigned.
    /// </summary>
    public void Challenge()
    {
        if (this.Parameter != null && this.Parameter.IsReady)
        {
            this.Parameter.Challenge();
        }
    }
}
