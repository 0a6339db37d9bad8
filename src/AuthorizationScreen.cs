/*
 * Runs the login screen. On start it shows or hides the new-player, log-in, Facebook and offline
 * buttons according to whether the session data is already registered, and it localizes their
 * labels. For a registered player it starts authorization automatically, either directly through
 * GameSession.Authorize or, for Facebook players, through the Facebook login followed by
 * GameSession.Register. Both paths call Subscribe first; success loads profile data and then a
 * scene, while failure re-enables the buttons and shows the error. The _canPressButton flag blocks
 * a second attempt while one is pending.
 */
using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;

public class AuthorizationScreen : HasParameter
{
	public static string uid;
	public UIButton LogInButton;
	public UIButton NewPlayerButton;
	public UIButton OfflineButton;
	public UIButton FBLogInButton;
	public UILabel NewPlayerButtonLabel;
	public UILabel LogInButtonLabel;
	public UILabel OfflineButtonLabel;
	public UILabel FbMsgText;
	public UILabel ChinaMsg;
	public HourglassWaitingWidget HourglassWaitingWidget;
    /// <summary>
    /// Starts false and becomes true in Start; an attempt clears it, and only the failure handler
    /// sets it back, so a tap during a pending attempt does nothing.
    /// </summary>
    public bool _canPressButton = false;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to the most recently awakened screen or
    /// is null once that screen is destroyed.
    /// </summary>
    public static AuthorizationScreen I { get; private set; }

    void Awake()
    {
        I = this;
    }

    void OnDestroy()
    {
        I = null;
    }

    void Start()
    {
		TutorialsManager.I.Avaliable();

		// Must come before the automatic Authorize call below, which returns without doing
		// anything while the flag is false.
		_canPressButton = true;

		// If any of the four buttons is unassigned, the layout changes and the automatic
		// authorization are skipped entirely.
		if (LogInButton && NewPlayerButton && OfflineButton && FBLogInButton)
        {
			NewPlayerButton.gameObject.SetActive(!com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered);
            LogInButton.gameObject.SetActive(false);

			if(HourglassWaitingWidget)
			{
				if(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered)
				{
					HourglassWaitingWidget.Play();
				}
				else
				{
					HourglassWaitingWidget.Stop();
				}
				HourglassWaitingWidget.gameObject.SetActive(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered);
			}

			if(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered) {
				if(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.UseSocial == SocialType.Facebook) {
					// Facebook players wait for the Facebook initialization event; the handler
					// removes itself, so it runs once.
					Game.OnFacebookIsInit += OnFacebookIsInitHandler;
				}
				else {
					Authorize();
				}
				FbMsgText.text = LocalizationManager.Text ("window.message.loading");
				FBLogInButton.gameObject.SetActive(false);
			}

			// The order matters: the offline button takes the hidden log-in button's slot before
			// the log-in button is moved onto the new-player slot.
			OfflineButton.transform.localPosition = LogInButton.transform.localPosition;
			LogInButton.transform.localPosition = NewPlayerButton.transform.localPosition;
		}

		if(NewPlayerButtonLabel)
		{
			NewPlayerButtonLabel.text = LocalizationManager.Text("screen.authorization.button.newPlayer");
			if(LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
			{
				NewPlayerButtonLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
			}
			else
			{
				NewPlayerButtonLabel.bitmapFont = LocalizationManager.langNode.mainFont;
			}
		}

		if(LogInButtonLabel)
		{
			LogInButtonLabel.text = LocalizationManager.Text("screen.authorization.button.login");
			if(LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
			{
				LogInButtonLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
			}
			else
			{
				LogInButtonLabel.bitmapFont = LocalizationManager.langNode.mainFont;
			}
		}

		if(OfflineButtonLabel)
		{
			OfflineButtonLabel.text = LocalizationManager.Text("screen.authorization.button.offline");
			if(LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
			{
				OfflineButtonLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
			}
			else
			{
				OfflineButtonLabel.bitmapFont = LocalizationManager.langNode.mainFont;
			}
		}

		// In Chinese, the Facebook button and message are hidden regardless of registration state.
		ChinaHideButton ();
    }

	void ChinaHideButton()
	{
		if(LocalizationManager.Language == LanguageName.China) 
		{
			if (FBLogInButton) 
			{
				FBLogInButton.gameObject.SetActive(false);
			}

			if(FbMsgText)
			{
				FbMsgText.gameObject.SetActive(false);
			}
		}
	}

	void OnFacebookIsInitHandler() {
		Game.OnFacebookIsInit -= OnFacebookIsInitHandler;
		AuthorizeFacebook();
	}

	/// <summary>
	/// Reapplies the Start layout and, unlike Start, also toggles the Facebook button and message.
	/// It does not set _canPressButton, so the automatic Authorize here proceeds only if the flag
	/// is already true.
	/// </summary>
	public void Init()
	{
		if (LogInButton && NewPlayerButton && OfflineButton && FBLogInButton)
		{
			NewPlayerButton.gameObject.SetActive(!com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered);
			LogInButton.gameObject.SetActive(false);
			FBLogInButton.gameObject.SetActive(!com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered);
			FbMsgText.gameObject.SetActive(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered);

			if(HourglassWaitingWidget)
			{
				if(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered)
				{
					HourglassWaitingWidget.Play();
				}
				else
				{
					HourglassWaitingWidget.Stop();
				}
				HourglassWaitingWidget.gameObject.SetActive(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered);
			}


			if(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.IsRegistered) {
				if(com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Data.UseSocial == SocialType.Facebook) {
					Game.OnFacebookIsInit += () => {
						AuthorizeFacebook();
					};
				}
				else {
					Authorize();
				}
				FbMsgText.text = LocalizationManager.Text ("window.message.loading");
			}

			// After the first shift, the log-in and new-player buttons share one position, so
			// later calls skip this block and the offline button is not moved again.
			if (LogInButton.transform.localPosition != NewPlayerButton.transform.localPosition)
			{
				OfflineButton.transform.localPosition = LogInButton.transform.localPosition;
				LogInButton.transform.localPosition = NewPlayerButton.transform.localPosition;
			}

			ChinaHideButton();
		}
	}

	public void OpenWindowRegistration()
	{
		WindowsManager.ShowWindow<WindowEnterRegistrationName>(new WindowEnterRegistrationNameArg());
	}

	public void OpenWindowAuthorization()
	{
		WindowsManager.ShowWindow<WindowAuthorization>(new WindowAuthorizationArg());
	}

	public void Authorize()
	{
        if(_canPressButton) 
		{
			_canPressButton = false;

			// Subscribing before the request means a success or failure raised during the call
			// still reaches this screen.
			Subscribe();

			com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Authorize();
        }
	}

	public void AuthorizeFacebook()
	{
		if(_canPressButton) 
		{
			_canPressButton = false;
			HourglassWaitingWidget.gameObject.SetActive(true);
			HourglassWaitingWidget.Play();
			// The login callback is attached before Login is called, so the result is not missed.
			SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin += OnFBLogin;
			SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Login();
		}
	}

	void OnFBLogin (string UserId, string AccessToken) {
		// Detaches at once so that a later Facebook login does not register a second time.
		SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin -= OnFBLogin;
		Subscribe();

		com.VelteRel.Games.TribalFight.GameSession.GameSession.I.Register(SocialType.Facebook, AccessToken, false);
	}

	public void Offline()
	{
		// Skips authorization entirely: it switches to offline mode, turns tutorials off and goes
		// to the main scene.
		Game.IsOfflineMode = true;
		TutorialsManager.I.Unavaliable();
		Application.LoadLevel("Main");
	}

	void Subscribe()
	{
		com.VelteRel.Games.TribalFight.GameSession.GameSession.I.OnAuthorized += OnAuthorizedHandler;
		com.VelteRel.Games.TribalFight.GameSession.GameSession.I.OnAuthorizedFaild += OnAuthorizedFaildHandler;
	}

	void Unsubscribe()
	{
		com.VelteRel.Games.TribalFight.GameSession.GameSession.I.OnAuthorized -= OnAuthorizedHandler;
		com.VelteRel.Games.TribalFight.GameSession.GameSession.I.OnAuthorizedFaild -= OnAuthorizedFaildHandler;
	}
	
	void OnAuthorizedHandler()
	{
		// Detaching on each outcome keeps the handlers to one response per attempt; the next
		// attempt subscribes again.
		Unsubscribe();
		LoadProfileData();    
    }

	void LoadProfileData()
	{
		Game.LoadProfileData(
			() => {
				Game.Purchase.LoadCatalog();
				Game.LoadOnlineData();

				// A player whose first tutorial is unfinished goes to the tutorial map while
				// tutorials are available. Otherwise the player goes to the main scene.
				if(TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("1").IsDone)
				{
					GameController.Mode = com.VelteRel.GameMode.Tutorial;
					TutorialsManager.I.SetCurrentlyTutorial(TutorialsManager.I.GeTutorialById("1"));
					Application.LoadLevel("TutorialMap");
				}
				else
				{
					Application.LoadLevel("Main");
				}
			}
		);        
	}

	void OnAuthorizedFaildHandler(com.VelteRel.Web.WebError error)
    {
        Unsubscribe();
		// Re-enables the buttons so the player can retry. A null error re-enables them without
		// showing a dialog.
		_canPressButton = true;
		if (error != null)
        {
			com.VelteRel.Dialogs.DialogManager.ShowDialog(new WindowMessageArg(error.Message));
        }
    }
}
