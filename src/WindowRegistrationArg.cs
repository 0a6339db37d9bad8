/*
 * Registration state for WindowRegistration. Register hides the form's buttons by clearing
 * _isShowButton and subscribes to GameSession's success and failure events. A failure sets the
 * flag back so the form can be submitted again. Success unsubscribes its handler, loads the
 * profile data, switches to tutorial mode and loads the TutorialMap scene.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Web;
using UnityEngine;

public class WindowRegistrationArg : IWindowRegistrationArg, IParameter
{
    private bool _isShowButton;

    public WindowRegistrationArg()
    {
        _isShowButton = true;
    }

    public void Register(Action<string, int> actionIfRegistered)
    {
        _isShowButton = false;
        GameSession.I.OnRegistred += OnRegistredHandler;
        GameSession.I.OnRegistreFaild += OnRegistreFaildHandler;
    }

    public bool IsShowButton
    {
        get { return _isShowButton; }
    }

    public void SetData(string nickname, string email, string pass, string confirmPass)
    {
        
    }

    private void OnRegistredHandler()
    {   
        // Logs whether tutorial "1" is marked done.
        Debug.Log(" OnRegistredHandler FIRST_INPUT_TO_GAME"+ TutorialsManager.I.GeTutorialById("1").IsDone);
        GameSession.I.OnRegistred -= OnRegistredHandler;
        
        // The scene change waits for the profile-load callback, so the tutorial starts with
        // profile data loaded.
        Game.LoadProfileData(()=>{
            GameController.Mode = com.VelteRel.GameMode.Tutorial;
            UnityEngine.Application.LoadLevel("TutorialMap");
            return;      
        });
    }

    private void OnRegistreFaildHandler(WebError error)
    {
        _isShowButton = true;
    }


}
