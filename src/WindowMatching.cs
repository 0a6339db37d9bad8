/*
 * Matchmaking window. Reading the parameter gives the argument this window's Hide, starts
 * matching, and fills a local player slot and an empty opponent slot. It also arms a 20-unit
 * auto-close timer that calls the argument's Cancel. Each frame it shows the bet and stops that
 * timer once the status reads Canceled or Failed. The Cancel button cancels through the argument
 * and hides.
 */
using System.Collections.Generic;
using com.VelteRel.Matching;
using static Game;
using com.VelteRel.Games.TribalFight;

public class WindowMatching : NGUIWindow
{
    public UILabel GameBetLabel;
	public UIButton ButtonCancle;
	public UISprite S_coin1;
	public UISprite S_coin2;
	public UISprite S_money;
	
	
    public AutoCloseWindowByTimeOutWidgetWidget AutoCloseWindowByTimeOutWidgetWidget;
	public List<PlayerWidget> PlayerWidgets;

    public IWindowMatchingArg Parameter
    {
        get
        {
            return (IWindowMatchingArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (this.Parameter != null)
        {
			// Assigned before EnterMatching so handlers raised during or after the request can
			// already hide the window.
			Parameter.Hide = Hide;

			Parameter.EnterMatching();

			// Slot 0 is this player and slot 1 a blank opponent placeholder; the list needs at
			// least two entries.
			PlayerWidgets[0].Parameter = new PlayerWidgetArg(Profile.Data.Nickname, CharactersFactory.SelectedType, true,string.Empty);
			PlayerWidgets[1].Parameter = new PlayerWidgetArg(string.Empty, CharacterType.None, false,string.Empty);
            if (this.AutoCloseWindowByTimeOutWidgetWidget)
            {
                this.AutoCloseWindowByTimeOutWidgetWidget.Parameter = new AutoCloseWindowByTimeOutWidgetWidgetArg(20, "Все противники сейчас в бою. Попробуйте еще раз.", MainScreen.I, Parameter.Cancel);
            }
        }
    }

	public void Start()
	{
	}

    void Update()
    {
        if (this.Parameter != null)
        {
            if (this.GameBetLabel)
            {
                this.GameBetLabel.text = Parameter.Bet.ToString();
            }

            // Either status stops the timeout so it does not fire after matching has already
            // ended.
            var isCanceledBecauseOfInternetDisconnect = this.Parameter.Status == MatchingStatus.Canceled || this.Parameter.Status == MatchingStatus.Failed;

            if (this.AutoCloseWindowByTimeOutWidgetWidget && isCanceledBecauseOfInternetDisconnect)
            {
                this.AutoCloseWindowByTimeOutWidgetWidget.Stop();
            }
        }
    }

    public void Cancel()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Cancel();
            Hide();
        }
    }
}
