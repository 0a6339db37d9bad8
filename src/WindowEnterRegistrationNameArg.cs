/*
 * Registers a nickname through the game session and listens for the success or failure event of
 * that attempt. On success it loads profile data and then picks a scene.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Web;
using UnityEngine;

public class WindowEnterRegistrationNameArg : IWindowEnterRegistrationNameArg, IParameter
{
    private static Action se;

    public void Register(string nickname)
    {
        // Subscribing before the call catches a result raised during Register. Both handlers
        // unsubscribe on their outcome.
        Subscribe();
        GameSession.I.Register(nickname);
    }


    private void OnRegistredHandler()
    {
        Unsubscribe();
        // SetupPlayer runs as the callback once the profile data has loaded.
        Game.LoadProfileData(SetupPlayer);

    }

    private void OnRegistreFaildHandler(WebError error)
    {
        Unsubscribe();
    }

    private void SetupPlayer()
    {
        Game.Purchase.LoadCatalog();
        Game.LoadOnlineData();
        // Example: tutorials available and tutorial "1" not done gives tutorial mode and
        // TutorialMap. If tutorials are unavailable, or "1" is done, Main is loaded.
        if (TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("1").IsDone)
        {
            GameController.Mode = GameMode.Tutorial;
            Application.LoadLevel("TutorialMap");
        }
        else
        {
            Application.LoadLevel("Main");
        }
    }

    private void Subscribe()
    {
        GameSession.I.OnRegistred += OnRegistredHandler;
        GameSession.I.OnRegistreFaild += OnRegistreFaildHandler;
    }

    private void Unsubscribe()
    {
        GameSession.I.OnRegistred -= OnRegistredHandler;
        GameSession.I.OnRegistreFaild -= OnRegistreFaildHandler;
    }
}
