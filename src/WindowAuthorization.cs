/*
 * Runs the login flow for a window whose behaviour comes from an IWindowAuthorizationArg
 * parameter. Start calls Authorize at once, which shows the hourglass and passes IsAuthorize to
 * the parameter as the completion callback. Show hides any AuthorizationScreen in the scene and
 * Hide turns it back on, so the two never show together. Update re-reads IsShowButton every frame
 * to choose between the buttons and the hourglass.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight.GameSession;

public class WindowAuthorization : NGUIWindow
{
    public UIInput Email;
    public UIInput Password;
    public UIButton CloseButton;
    public UIButton ButtonAuthorization;
    public UIButton FBButtonAuthorization;
    public HourglassWaitingWidget HourglassWaitingWidget;
    /// <summary>
    /// Filled lazily by Show; stays null when the scene has no AuthorizationScreen.
    /// </summary>
    private AuthorizationScreen _authorizationScreen;

    public IWindowAuthorizationArg Parameter 
    {
        get
        {
            // Explicit cast: null passes through, but a parameter of another type throws
            // InvalidCastException.
            return (IWindowAuthorizationArg) base.Parameter;
        }

        set
        {
            base.Parameter = value;
        }
    }

    public void Start()
    {
        Authorize();
    }

    public override void Show()
    {
        if (ButtonAuthorization)
        {
            ButtonAuthorization.gameObject.SetActive(true);
        }

        // Unity's bool conversion is also false for a destroyed object, so the lookup repeats
        // after the cached screen is destroyed.
        if (!_authorizationScreen)
        {
            _authorizationScreen = FindObjectOfType<AuthorizationScreen>();
        }

        if (_authorizationScreen)
        {
            _authorizationScreen.gameObject.SetActive(false);
        }

        base.Show();
    }

    private void Update()
    {
        // Runs every frame, so a change to IsShowButton shows at once; the hourglass is always in
        // the opposite state to the buttons.
        if (Parameter != null)
        {
            if (ButtonAuthorization)
            {
                ButtonAuthorization.gameObject.SetActive(Parameter.IsShowButton);
            }

            if (CloseButton)
            {
                CloseButton.gameObject.SetActive(Parameter.IsShowButton);
            }

            if (HourglassWaitingWidget)
            {
                HourglassWaitingWidget.gameObject.SetActive(!Parameter.IsShowButton);
            }
        }
    }

    private void CheckInputField(UIInput uiInput)
    {
    }

    public void Authorize()
    {
        if (Parameter != null)
        {
            if (HourglassWaitingWidget)
            {
                HourglassWaitingWidget.gameObject.SetActive(true);
                HourglassWaitingWidget.Play();
            }
            // The hourglass stays visible until the parameter invokes IsAuthorize.
            Parameter.Authorize(IsAuthorize);
        }
    }

    public void FBAuthorize()
    {
        if (Parameter != null)
        {
            Parameter.FBAuthorize();
        }
    }

    /// <summary>
    /// Completion callback: stops the hourglass, then Hide also re-enables the AuthorizationScreen.
    /// </summary>
    private void IsAuthorize()
    {
        if (HourglassWaitingWidget)
        {
            HourglassWaitingWidget.gameObject.SetActive(false);
        }

        Hide();
    }

    public override void Hide()
    {
        if (_authorizationScreen)
        {
            _authorizationScreen.gameObject.SetActive(true);
        }

        base.Hide();
    }
}
