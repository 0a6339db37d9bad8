/*
 * Bet widget for one side of the bet window. ReadParameter fills in the name and head icon and
 * sets up the approve button and hourglass. Update recomputes the button's visibility, sprite and
 * enabled state every frame from the argument's flags. The argument's IsButtonEnabled chooses
 * between the opponent behaviour (false) and the local player behaviour (true).
 */
using com.VelteRel;
using UnityEngine;

public class WindowsPlayerBetWidget : NGUIWindowWidget
{
    public UILabel UserName;
    public CharacterHeadIconWidget CharacterHeadIconWidget;
    public UIButton ApproveButton;
    public HourglassWaitingWidget HourGlass;
    public UIWidget[] widgets;
	public RenderQueueModifier render;
	
	public WindowsPlayerBetWidget()
	{
	}
	
	public IWindowsPlayerBetWidgetArg Parameter
	{
		get { return (IWindowsPlayerBetWidgetArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	
	protected override void Awake()
	{
		base.Awake();
		render.Targets = widgets;
	}
    
    protected override void ReadParameter()
	{
		base.ReadParameter();
        
		if (UserName)
		{
            UserName.text = Parameter.UserName;
		}
		
		if (this.CharacterHeadIconWidget)
		{
			this.CharacterHeadIconWidget.Parameter = new CharacterHeadIconWidgetArg(Parameter.CharacterType);
		}

        ApproveButton.gameObject.SetActive(true);
        ApproveButton.normalSprite = "Create_Button";
        if (ApproveButton)
        {
            ApproveButton.isEnabled = Parameter.IsButtonEnabled;
            ApproveButton.normalSprite = "Create_Button";
            // The hourglass starts visible for the local player's widget and hidden for the
            // opponent's.
            if (ApproveButton.isEnabled)
                HourGlass.gameObject.SetActive(true);
            else
                HourGlass.gameObject.SetActive(false);
        }
    }

    void Start()
    {
    }

    public void ApproveBet()
    {
        if (Parameter != null)
        {
            Parameter.ApproveBet();
        }
    }

    void Update()
    {
        // Parameter is used without a check, so it must be assigned before the first frame. For
        // the opponent, the button appears with the home sprite only once the opponent is ready,
        // and it stays disabled.
        if (!Parameter.IsButtonEnabled)
        {
            ApproveButton.gameObject.SetActive(Parameter.IsOppReady);
            ApproveButton.normalSprite = Parameter.IsOppReady ? "Button_Home" : "Create_Button";
            ApproveButton.isEnabled = Parameter.IsButtonEnabled;
        }
        // Local widget outside bidding: the hourglass shows until the opponent is ready, then the
        // button replaces it. The button can be pressed only while the local player is not yet
        // ready; for example, opponent ready and self not ready gives an enabled Create_Button.
        if (!Parameter.IsBidding && Parameter.IsButtonEnabled)
        {
            HourGlass.gameObject.SetActive(!Parameter.IsOppReady);
            ApproveButton.gameObject.SetActive(Parameter.IsOppReady);
            ApproveButton.normalSprite = Parameter.IsReady ? "Button_Home" : "Create_Button";
            ApproveButton.isEnabled = !Parameter.IsReady;
        }
        // During bidding only the sprite and enabled state follow IsReady; visibility stays as
        // last set.
        if (Parameter.IsBidding && Parameter.IsButtonEnabled)
        {
            ApproveButton.normalSprite = Parameter.IsReady ? "Button_Home" : "Create_Button";
            ApproveButton.isEnabled = !Parameter.IsReady;
        }
    }
}
