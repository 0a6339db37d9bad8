/*
 * Gives the boost window its local PvP actions: picking a character opens selection with the local
 * PvP argument, and starting a battle clears all windows, sets PvP mode, then opens local
 * matching.
 */
using System;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine.UI;

public class WindowBoostPvPLocalArg : WindowBoostArg
{
    public WindowBoostPvPLocalArg(MainScreen mainScreen, ProbabilitySettings probabilitySettings):base(mainScreen, probabilitySettings)
    {
    }

    public override void SelectCharacter()
    {
        WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterPvPLocalArg(_mainScreen, UnityEngine.Object.FindObjectOfType<WindowBoost>()));
    }

    public override void GotoBattle()
    {
        WindowsManager.HideAllWindows();
        GameController.Mode = GameMode.PvP;
        WindowsManager.ShowWindow<WindowMatching>(new WindowLocalMatchingArg(_mainScreen));
    }
}
