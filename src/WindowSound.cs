/*
 * Settings window for sound, music and account. On start it loads the mute flags and volume levels
 * from GameSettingsManager into its toggles and sliders and lays out the social buttons. Toggle
 * and slider callbacks write new values back, and the toggles also relabel themselves on or off in
 * the current language's font. Logout asks for confirmation, then waits for the session's logout
 * events. Facebook login registers the session with the returned token. Each pair of session
 * handlers detaches both events on either outcome, so neither stays attached after the other
 * fires.
 */
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Web;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class WindowSound : UiWindow
{
    public UILabel musicONOFF; // Ссылка на лейбл который будет менять свое значение
    public UILabel soundONOFF; // Ссылка на лейбл который будет менять свое значение
    public UIToggle tgl_Sound;
    public UIToggle tgl_Music;
    public UISlider sld_Music;
    public UISlider sld_Sound;

    public UIButton fbAutButton;

	public UIButton ChangeNicknameButton; 

    public UIButton LogOutButton;

    public FBSettingWidget fbWidget;

    public Transform LeftButtonsContainer;

    private bool lockButton;

    void Start()
    {
        lockButton = false;

        this.tgl_Sound.value = GameSettingsManager.IsMuteSound; // Согласно значениям в PlayerPrefs  
        this.tgl_Music.value = GameSettingsManager.IsMuteMusic; // Согласно значениям в PlayerPrefs
        this.sld_Sound.value = GameSettingsManager.SoundLevel;
        this.sld_Music.value = GameSettingsManager.GetMusicLevel;

        this.transform.position = new Vector3(0, 0, -500);

        this.UpdateSociale();
    }

    public void UpdateSociale()
    {
        // With Facebook, the login button is hidden, the nickname button and Facebook widget are
        // shown, and the left buttons move to y -59. With no social login the reverse holds, and
        // the buttons sit at y 0. Other social types leave the layout unchanged.
        switch(GameSession.I.Data.UseSocial)
        {
            case SocialType.Facebook:
                this.fbAutButton.gameObject.SetActive(false);

				if(this.ChangeNicknameButton) {
					this.ChangeNicknameButton.gameObject.SetActive(true);
				}

                this.fbWidget.gameObject.SetActive(true);
                this.fbWidget.Set();

                if(this.LeftButtonsContainer)
                {
                    this.LeftButtonsContainer.localPosition = new Vector3(this.LeftButtonsContainer.localPosition.x, -59, this.LeftButtonsContainer.localPosition.z);
                }

                break;
            case SocialType.None:
			
				if(this.ChangeNicknameButton) {
					this.ChangeNicknameButton.gameObject.SetActive(false);
				}
			
                this.fbAutButton.gameObject.SetActive(true);
                this.fbWidget.gameObject.SetActive(false);
                if(this.LeftButtonsContainer)
                {
                    this.LeftButtonsContainer.localPosition = new Vector3(this.LeftButtonsContainer.localPosition.x, 0, this.LeftButtonsContainer.localPosition.z);
                }

                break;
        }

        // For the China language, the Facebook and logout buttons are hidden after the switch,
        // overriding what it set.
        if(LocalizationManager.Language == LanguageName.China)
        {
            this.fbAutButton.gameObject.SetActive(false);
            this.LogOutButton.gameObject.SetActive(false);
        }
    }

    public void SoundOnOFF()
    { // Метод который будет вызван на этапе изменения флажка Tgl
        if (tgl_Sound.value)
        {// Меняет значение лейбла соответственно положению Toggle
            soundONOFF.text = LocalizationManager.Text("window.options.on");
        }
        else
        {
            soundONOFF.text = LocalizationManager.Text("window.options.off");
        }

        // The TrueType font is used only when the language asks for one and provides it. Otherwise
        // the language's bitmap font is set.
        if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
            soundONOFF.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        else
            soundONOFF.bitmapFont = LocalizationManager.langNode.mainFont;

        GameSettingsManager.IsMuteSound = tgl_Sound.value; //Сохраняем в PlayerPrefs
    }

    public void MusicOnOFF()
    { // Метод который будет вызван на этапе изменения флажка Tgl
        if (tgl_Music.value)
        {// Меняет значение лейбла соответственно положению Toggle
            musicONOFF.text = LocalizationManager.Text("window.options.on");
        }
        else
        {
            musicONOFF.text = LocalizationManager.Text("window.options.off");
        }

        if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
            musicONOFF.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        else
            musicONOFF.bitmapFont = LocalizationManager.langNode.mainFont;

        GameSettingsManager.IsMuteMusic = tgl_Music.value; //Сохраняем в PlayerPrefs
    }

    public void OnSoundChange()
    {
        GameSettingsManager.SoundLevel = sld_Sound.value;
    }

    public void OnMusicChange()
    {
        GameSettingsManager.MusicLevel = sld_Music.value;
    }

    public void EnterVIAVK()
    {
        print("EnterVIAVK");
    }

    public void Close()
    {
        print("Close");
        Destroy(gameObject);
    }

    public void LogOut()
    {
        // lockButton is set only by the Facebook login, so no logout dialog opens while that login
        // is pending.
        if (!this.lockButton)
        {

            DialogManager.ShowDialog(new WindowDialogArg(LocalizationManager.Text("error.logout"),
                                                   "WARNING!",
                                                   "LOGOUT",
                                                   "CANCEL",
                                                    null)
            {
                ActionYes = () =>
                {
                    // Handlers are attached just before Logout, so they hear the outcome of this
                    // request.
                    GameSession.I.OnLogout += this.OnLogoutHandler;
                    GameSession.I.OnLogoutFaild += this.OnLogoutFaildHandler;
                    GameSession.I.Logout();

                    // The selected character is set back to TigerBlue right after the logout
                    // request starts, before its result is known.
                    CharactersFactory.SelectedType = CharacterType.TigerBlue;
                }
            });
        }
    }

	public void ChangeNickname() {
		// Opens the nickname window, then destroys this one.
		WindowsManager.ShowWindow<WindowChangeNickname>(new WindowChangeNicknameArg());
		this.Close();
	}

    private void OnLogoutHandler()
    {
        GameSession.I.OnLogout -= this.OnLogoutHandler;
        GameSession.I.OnLogoutFaild -= this.OnLogoutFaildHandler;

        // After a successful logout, all PlayerPrefs are deleted. The tutorial manager is then
        // recreated and initialised with the web controller, and the Authorization scene loads.
        PlayerPrefs.DeleteAll();
        com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.NewTutorialManager();

        com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.Init(UnityWebController.WebController);

        Application.LoadLevel("Authorization");
    }

    private void OnLogoutFaildHandler(WebError error)
    {
        GameSession.I.OnLogout -= this.OnLogoutHandler;
        GameSession.I.OnLogoutFaild -= this.OnLogoutFaildHandler;
    }

    public void FBAutorization()
    {
        if (!this.lockButton)
        {
            // Locks both logout and this button until the Facebook login callback arrives.
            this.lockButton = true;

            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin += this.OnFBLogin;
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Login();
        }
    }

    private void OnFBLogin(string UserId, string AccessToken)
    {
        // Detached on the first callback, so each FBAutorization call leads to at most one
        // registration.
        SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin -= this.OnFBLogin;

        GameSession.I.OnRegistred += this.OnRegistredHandler;
        GameSession.I.OnRegistreFaild += this.OnRegistreFaildHandler;
        // The Facebook access token is sent to register the session. The lock is released and the
        // layout refreshed at once, without waiting for registration to finish.
        GameSession.I.Register(SocialType.Facebook, AccessToken, true);

        this.lockButton = false;
        this.UpdateSociale();
    }

    private void OnRegistredHandler()
    {
        // Success and failure both only detach the two handlers.
        GameSession.I.OnRegistred -= this.OnRegistredHandler;
        GameSession.I.OnRegistreFaild -= this.OnRegistreFaildHandler;
    }


    private void OnRegistreFaildHandler(WebError error)
    {
        GameSession.I.OnRegistred -= this.OnRegistredHandler;
        GameSession.I.OnRegistreFaild -= this.OnRegistreFaildHandler;
    }
}
