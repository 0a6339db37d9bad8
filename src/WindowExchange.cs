/*
 * Window for trading silver for gold that keeps no amounts itself and defers to an
 * IWindowExchangeArg. ReadParameter fills the fixed rate labels and hands the inspector minimum to
 * the argument. Update refreshes the silver and gold amounts every frame. Hide calls the
 * argument's Close before closing.
 */
using UnityEngine;

public class WindowExchange : NGUIWindow
{
    public UILabel SilverInExchangeLabel;
    public UILabel GoldAfterExchangeLabel;
    public UILabel SilverRateLabel;
    public UILabel GoldRateLabel;
    public UISlider SilverInExchangeValueSlider;

    public UIButton ExchangeButton;

    /// <summary>
    /// Inspector value, defaulting to 5000. It enables the exchange button here, and through
    /// SetMinAmountSilverInExchange it makes the argument report zero gold below it.
    /// </summary>
    public int MinAmountSilverInExchange = 5000;

    #region Parameter

    public new IWindowExchangeArg Parameter
    {
        get { return (IWindowExchangeArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    #endregion

    #region NGUIWindow

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (Parameter != null)
        {
            if (this.SilverRateLabel)
            {
                this.SilverRateLabel.text = Parameter.SilverRate.ToString();
            }
            if (this.GoldRateLabel)
            {
                this.GoldRateLabel.text = Parameter.GoldRate.ToString();
            }
            // Pushed on each parameter read, so the argument's gold figure and this window's
            // button use the same threshold.
            Parameter.SetMinAmountSilverInExchange(MinAmountSilverInExchange);
        }
    }

    #endregion

    public void Start()
    {

    }

    private void Update()
    {
        // Polling every frame keeps the labels current without needing change events from the
        // argument.
        if (Parameter != null)
        {
            if (this.SilverInExchangeLabel)
            {
                this.SilverInExchangeLabel.text = Parameter.SilverInExchange.ToString();
            }
            if (this.GoldAfterExchangeLabel)
            {
                this.GoldAfterExchangeLabel.text = Parameter.GoldAfterExchange.ToString();
            }
            if (ExchangeButton)
            {
                // Example: with the default 5000, 4999 silver disables the button and 5000 enables
                // it.
                ExchangeButton.isEnabled = Parameter.SilverInExchange >= MinAmountSilverInExchange;
            }
        }
    }

    public void OnChangeSlideValue()
    {
        if (this.SilverInExchangeValueSlider && Parameter != null)
        {
        }
    }

    public void ToExchange()
    {
        if (Parameter != null)
        {
            this.Parameter.ToExchange();
        }
    }

    public void OpenShop()
    {
        if (this.Parameter != null)
        {
            this.Parameter.OpenShop();
        }
    }

    public void OpenWebExchange()
    {
        if (this.Parameter != null)
        {
            this.Parameter.OpenTheExchange();
        }
    }

    public override void Hide()
    {
        // Close runs before base.Hide. For WindowExchangeArg this shows the main screen's menu
        // again.
        if (this.Parameter != null)
        {
            this.Parameter.Close();
        }
        base.Hide();
    }
}
