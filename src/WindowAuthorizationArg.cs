/*
 * Starts authorization through GameSession.I and reacts to its success and failure events.
 * Authorize subscribes both handlers and then calls GameSession.I.Authorize. Each handler
 * unsubscribes first, so repeated attempts do not stack handlers. On success it loads profile data
 * and then loads either the tutorial map or the main scene. On failure it shows the error text in
 * a message dialog.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Web;
using UnityEngine;

public class WindowAuthorizationArg : IWindowAuthorizationArg
{
    private string _email;
    private string _pass;
    private string _uid;
    private bool _isShowButton;
    private bool _useAutoLogin;

    public WindowAuthorizationArg()
    {
        // Buttons are shown by default, and nothing in this class changes the value.
        _isShowButton = true;
    }

    public void Authorize(Action callback)
    {
        // Subscribing before the call means an event raised synchronously inside Authorize is
        // still caught.
        Subscribe();
        GameSession.I.Authorize();
    }

    public void FBAuthorize()
    {
    }

    public bool IsShowButton
    {
        get
        {
            return _isShowButton;
        }
    }

    private void OnAuthorizedHandler()
    {
        Unsubscribe();
        Game.LoadProfileData(() =>
            {
                Debug.Log("FIRST_INPUT_TO_GAME IsDone = " + TutorialsManager.I.GeTutorialById("1").IsDone);
                // Tutorials must be available and tutorial "1" not done to enter tutorial mode;
                // otherwise the game goes straight to Main.
                if (TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("1").IsDone)
                {
                    GameController.Mode = com.VelteRel.GameMode.Tutorial;
                    Application.LoadLevel("TutorialMap");
                }
                else
                {
                    Application.LoadLevel("Main");
                }
            });
    }

    private void OnAuthorizedFaildHandler(WebError error)
    {
        Unsubscribe();

        // A null error only unsubscribes, and no dialog is shown.
        if (error != null)
        {
            DialogManager.ShowDialog(new WindowMessageArg(error.Message));
        }
    }

    private void Subscribe()
    {
        GameSession.I.OnAuthorized += OnAuthorizedHandler;
        GameSession.I.OnAuthorizedFaild += OnAuthorizedFaildHandler;
    }

    private void Unsubscribe()
    {
        GameSession.I.OnAuthorized -= OnAuthorizedHandler;
        GameSession.I.OnAuthorizedFaild -= OnAuthorizedFaildHandler;
    }
}
