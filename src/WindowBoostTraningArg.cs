/*
 * Training form of the boost argument. It keeps a map id, passes it on to character selection, and
 * on GotoBattle sets the game mode to training before loading the scene named by that id.
 */
using System;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;

public class WindowBoostTraningArg : WindowBoostArg
{
    #region Constructors
    
    public WindowBoostTraningArg(string mapId, MainScreen mainScreen, ProbabilitySettings probabilitySettings) : base(mainScreen, probabilitySettings)
    {
        _mapId = mapId;
    }

    #endregion Constructors

    #region Methods

    public override void SelectCharacter()
    {
        WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterTraningWithMapArg(_mapId, _mainScreen, UnityEngine.Object.FindObjectOfType<WindowBoost>()));
    }

    public override void GotoBattle()
    {
        GameController.Mode = GameMode.Training;

        // The map id is used as a scene name, so it must match a scene included in the build.
        Application.LoadLevel(_mapId);
    }

    #endregion Methods

    #region Fields
    
    private readonly string _mapId;

    #endregion Fields
}
