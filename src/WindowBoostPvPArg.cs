/*
 * Gives the boost window its online PvP actions: picking a character opens selection tied to the
 * boost window found in the scene, and starting a battle clears all windows, then chooses a screen
 * by ping.
 */
using System;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine.UI;

public class WindowBoostPvPArg : WindowBoostArg
{
    public WindowBoostPvPArg(MainScreen mainScreen, ProbabilitySettings probabilitySettings) : base(mainScreen, probabilitySettings) { }

    public override void SelectCharacter()
    {
        WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterArg(_mainScreen, UnityEngine.Object.FindObjectOfType<WindowBoost>(), 0));
    }

    public override void GotoBattle()
    {
        WindowsManager.HideAllWindows();
        // At a ping of 100 or more, the internet check window is shown instead of matching with
        // the current bet.
        if (Game.NetworkHelper.CurentPing >= 100)
        {
            WindowsManager.ShowWindow<WindowInternetCheck>(
                new WindowInternetCheckArg(_mainScreen));
        } else {
            WindowsManager.ShowWindow<WindowMatching>(new WindowMatchingArg(_mainScreen, LevelsManager.Bet));
        }
    }
}
