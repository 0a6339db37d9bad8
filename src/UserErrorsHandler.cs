/*
 * Turns server error codes into user dialogs and runs a Facebook account-recovery flow. OwnHandle
 * builds a dismissal action, then shows an error dialog for codes 100 to 104 or a load-account
 * dialog for code 105. Accepting the 105 dialog chains through three async stages: Facebook login,
 * then GameSession registration with the access token, then a profile data request. On success,
 * the Main scene loads. Each stage's handlers detach themselves on success or failure.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;
using com.VelteRel.Error.Handler;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Web;
using UnityEngine;

public class UserErrorsHandler : ErrorHandlerWrapper {
	private static Dictionary<string,int> Errors;

	private static Action doAction;

    public UserErrorsHandler(IErrorHandler childHandler) : base(childHandler) {
    }

    protected override void OwnHandle(IErrorData errorData) {

        // Dismissal either hides the registration wait or resets the profile and restarts the
        // authorization screen.
        Action a = () => {
            // The registration window is checked first, so when both singletons exist only the
            // wait indicator is hidden and the profile is not reset.
            if (WindowEnterRegistrationName.I) {
                WindowEnterRegistrationName.I.HideWaiting();
            }
            else if (AuthorizationScreen.I) {
                // Reset runs before Init so the authorization screen starts from a cleared
                // profile.
                Game.Profile.Data.Reset();
                AuthorizationScreen.I.Init();
            }
        };

        // Checked after the lambda is built; empty or null codes bring no dialog.
        if (string.IsNullOrEmpty(errorData.Code)) {
            return;
        }

        // Codes are compared as strings. A code that is not listed, such as "106", shows no dialog
        // and never runs the action.
        switch (errorData.Code)
        {
            // Codes 100 to 104 share one title and differ only in the localized message. Each
            // passes the dismissal action and the code itself.
            case "103":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_uninu"), a,errorData.Code);
            break;
            case "104":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_unicus"), a,errorData.Code);
            break;
            case "101":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_unie"), a,errorData.Code);
            break;
            case "100":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_uinf"), a,errorData.Code);
            break;
            case "102":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("USER NICKNAME LENGHT IS WRONG"), a,errorData.Code);
            break;
            case "105":
                // Code "105" offers to load the account through Facebook login.
                DialogManager.ShowDialog(new WindowDialogArg(LocalizationManager.Text("errorcode.af.socialIsBusy"), "WARNING", LocalizationManager.Text("button.load"), LocalizationManager.Text("button.cancel"), null) {
                    ActionYes = () => {
                        // The handler is subscribed before Login is called, so the callback is in
                        // place whenever login completes.
                        SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin += OnFBLogin;
                        SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Login();
                        // Sets the selected type to the enum value right after None.
                        CharactersFactory.SelectedType = CharacterType.None + 1;
                    }
                });
            break;
        }
    }

    /// <summary>
    /// Each stage unsubscribes itself before subscribing the next, so repeated logins do not stack
    /// handlers.
    /// </summary>
    private void OnFBLogin(string UserId, string AccessToken) {
        SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnLogin -= OnFBLogin;
        // Both outcome handlers are attached before Register, and each of them removes both, so
        // whichever fires first detaches the pair.
        GameSession.I.OnAuthorized += OnAuthorizedHandler;
        GameSession.I.OnAuthorizedFaild += OnAuthorizeFaildHandler;
        GameSession.I.Register(SocialType.Facebook, AccessToken, false);
    }

    private void OnAuthorizedHandler() {
        GameSession.I.OnAuthorized -= OnAuthorizedHandler;
        GameSession.I.OnAuthorizedFaild -= OnAuthorizeFaildHandler;
        // The profile load uses the same paired pattern, and GetData runs only once both handlers
        // are attached.
        Game.Profile.OnData += OnDataHandler;
        Game.Profile.OnDataFaild += OnDataFaildHandler;
        Game.Profile.GetData();
    }

    /// <summary>
    /// On failure this only detaches the handlers; no dialog or retry follows.
    /// </summary>
    private void OnAuthorizeFaildHandler(WebError error) {
        GameSession.I.OnAuthorized -= OnAuthorizedHandler;
        GameSession.I.OnAuthorizedFaild -= OnAuthorizeFaildHandler;
    }

    /// <summary>
    /// Profile data loaded: switch to the Main scene.
    /// </summary>
    private void OnDataHandler() {
        Game.Profile.OnData -= OnDataHandler;
        Game.Profile.OnDataFaild -= OnDataFaildHandler;
        // The scene is loaded by name, so it must be called "Main" in the build settings.
        Application.LoadLevel("Main");
    }

    private void OnDataFaildHandler(WebError error) {
        Game.Profile.OnData -= OnDataHandler;
        Game.Profile.OnDataFaild -= OnDataFaildHandler;
    }
}
