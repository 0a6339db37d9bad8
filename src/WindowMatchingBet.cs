/*
 * Runs the bet window for a friend duel. On parameter read it links the shared bet argument to two
 * player widgets and a timeout widget. Each frame it then polls that argument to show or hide the
 * slider and offer button and to update the bet label. Once both sides are ready, Check starts
 * matching and the timeout is stopped.
 */
using com.VelteRel;
using System.Collections.Generic;
using UnityEngine;

public class WindowMatchingBet : NGUIWindow
{
    /// <summary>
    /// Two slots are indexed directly, so the list needs at least two entries. Which slot holds the
    /// local player depends on IsInvited.
    /// </summary>
    public List<WindowsPlayerBetWidget> Players;
    public UILabel BetValueLabel;
    public UISlider BetValueSlider;
    public UIButton OfferButton;
    public AutoCloseWindowByTimeOutWidgetWidget AutoCloseWindowByTimeOutWidgetWidget;
    public int MinBetValue = 10;

	public WindowMatchingBet ()
	{
	}

    public IWindowMatchingBetArg Parameter
    {
        get { return (IWindowMatchingBetArg) base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (Parameter != null)
        {
            Parameter.Hide = Hide;
			Parameter.OnChangedBet += OnChangedBetHandler;
			// On the invited side the local player goes in slot 0 and the opponent in slot 1;
			// otherwise the two swap. Both widget arguments read their bidding state from this
			// same Parameter.
			if (Parameter.IsInvited)
			{
				Players[0].Parameter = new WindowsPlayerBetWidgetArg(Parameter, Parameter.ApproveBet, Parameter.DisproveBet);
				Players[1].Parameter = new WindowsOpponentBetWidgetArg(Parameter.OpponentId, Parameter);
			}
			else
			{
				Players[1].Parameter = new WindowsPlayerBetWidgetArg(Parameter, Parameter.ApproveBet, Parameter.DisproveBet);
				Players[0].Parameter = new WindowsOpponentBetWidgetArg(Parameter.OpponentId, Parameter);
            }
			Parameter.SetMinBet(MinBetValue);
            // The timer uses the widget's own inspector TimeOut and the MainScreen found in the
            // scene, with no callback when it expires.
            this.AutoCloseWindowByTimeOutWidgetWidget.Parameter = new AutoCloseWindowByTimeOutWidgetWidgetArg(this.AutoCloseWindowByTimeOutWidgetWidget.TimeOut, "Время ожидания истекло", Object.FindObjectOfType<MainScreen>(), null);
        }
    }

	private void OnChangedBetHandler (int value)
	{
	}

    void Update()
    {
        if (Parameter != null)
        {
            // The null checks let a prefab leave out any of these controls. Example: with
            // IsBidding true and IsMeReady false the slider shows, and it hides once IsMeReady
            // turns true.
            if (BetValueSlider)
            {
                BetValueSlider.gameObject.SetActive(Parameter.IsBidding && !Parameter.IsMeReady);
            }
            if (OfferButton)
            {
                OfferButton.gameObject.SetActive(!Parameter.IsBidding && Parameter.IsOppReady && !Parameter.IsMeReady);
            }
            if (BetValueLabel && !Parameter.IsBidding)
            {
                BetValueLabel.text = Parameter.Bet.ToString();
            }

            // Check returns true only on the call that starts matching, so Stop runs once.
            if (Parameter.Check())
            {
                this.AutoCloseWindowByTimeOutWidgetWidget.Stop();
            }
        }
    }

    public void OnChangeSlideValue()
    {
    }

    public void OnPress()
    {

    }

    public void OfferOtherBet()
    {
    }
}
