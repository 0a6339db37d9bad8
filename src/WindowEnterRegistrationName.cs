using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;
using com.VelteRel.Web;

public class WindowEnterRegistrationName : NGUIWindow
{
    public UIInput Name;
    public UIButton ButtonAuthorization;
    public HourglassWaitingWidget HourglassWaitingWidget;
    private AuthorizationScreen _authorizationScreen;

    /// <summary>
    /// Cleared in OnDestroy so it does not keep pointing at a destroyed window.
    /// </summary>
    public static WindowEnterRegistrationName I { get; private set; }

    #region Parameter

    /// <summary>
    /// Typed view over the base Parameter. The explicit cast throws if a parameter of another type
    /// was assigned; null passes through.
    /// </summary>
    public new IWindowEnterRegistrationNameArg Parameter
    {
        get { return (IWindowEnterRegistrationNameArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    #endregion

    public void Authorize()
    {
        OnEnterName();
    }


    public void AuthorizeNext()
    {
        // With no parameter nothing happens: the hourglass stays hidden and no registration is
        // sent.
        if (Parameter != null)
        {
            if (this.HourglassWaitingWidget)
            {
                HourglassWaitingWidget.gameObject.SetActive(true);
                this.HourglassWaitingWidget.Play();
            }
            Parameter.Register(Name.value);
        }
    }

    private void OnDestroy()
    {
        I = null;
    }

    /// <summary>
    /// Stops the waiting indicator and closes the window, and through Hide this brings the
    /// authorization screen back.
    /// </summary>
    private void IsAuthorize()
    {
        if (this.HourglassWaitingWidget)
        {
            this.HourglassWaitingWidget.gameObject.SetActive(false);
        }
        Hide();
    }

    public void HideWaiting()
    {
        if (this.HourglassWaitingWidget)
        {
            this.HourglassWaitingWidget.gameObject.SetActive(false);
        }
    }

    #region NGUIWindow

    public override void Show()
    {
        if (this.ButtonAuthorization)
        {
            this.ButtonAuthorization.gameObject.SetActive(true);
        }
        // The lookup runs only while nothing is cached. FindObjectOfType finds only active
        // objects, and the screen is deactivated just below, so without the cache a later search
        // would miss it.
        if (!this._authorizationScreen)
        {
            this._authorizationScreen = GameObject.FindObjectOfType<AuthorizationScreen>();
        }
        if (this._authorizationScreen)
        {
            this._authorizationScreen.gameObject.SetActive(false);
        }
        base.Show();
    }

    #endregion

    private void Awake()
    {
        I = this;
    }

	public override void Hide ()
	{
		if (this._authorizationScreen) {
			this._authorizationScreen.gameObject.SetActive (true);
		}
		base.Hide ();
	}

    public void OnEnterName()
    {
        AuthorizeNext();
    }

}
