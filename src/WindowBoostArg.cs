/*
 * Backs the boost window. It wraps a probability-settings holder, exposes the holder's current AI
 * settings and keeps a free-point count. Constructing it deactivates the main screen's game
 * object. Switching settings replaces the holder's current entry, resets free points to zero and
 * reports whether anything changed.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AI.Settings;

public class WindowBoostArg : IWindowBoostArg, IParameter
{
    #region Properties

    public AiProbabilitySettings ProbabilitySettings
    {
        get
        {
            return _probabilitySettings.CurrentlyProbabilitySettings;
        }
    }

    public int FreePoints { get; set; }

    #endregion Properties

    #region Constructors
    
    public WindowBoostArg(MainScreen mainScreen, ProbabilitySettings probabilitySettings)
    {

        _mainScreen = mainScreen;
        _mainScreen.gameObject.SetActive(false);
        _probabilitySettings = probabilitySettings;
    }

    #endregion Constructors

    #region Methods
    
    /// <summary>
    /// Returns false and changes nothing when the requested settings are already current. Switching
    /// to hand settings first copies in the values of the settings being left, so hand editing
    /// starts from them.
    /// </summary>
    public bool SetProbabilitySettings(ProbabilitySettingsType probabilitySettingsType)
    {
        var setProbabilitySettings = _probabilitySettings.GetProbabilitySettings(probabilitySettingsType);

        if (ProbabilitySettings != setProbabilitySettings)
        {
            if (probabilitySettingsType == ProbabilitySettingsType.Hand)
            {
                setProbabilitySettings.CopyFrom(ProbabilitySettings);
            }

            _probabilitySettings.CurrentlyProbabilitySettings = setProbabilitySettings;

            FreePoints = 0;

            return true;
        }

        return false;
    }

    public virtual void SelectCharacter()
    {
        // The new window receives the main screen and the first WindowBoost that Unity finds in
        // the scene.
        WindowsManager.ShowWindow<WindowSelectCharacter>(new WindowSelectCharacterArg(_mainScreen, UnityEngine.Object.FindObjectOfType<WindowBoost>()));
    }

    /// <summary>
    /// Does nothing here; subclasses supply the move to battle.
    /// </summary>
    public virtual void GotoBattle()
    {
    }

    #endregion Methods

    #region Fields
    protected readonly MainScreen _mainScreen;

    private readonly ProbabilitySettings _probabilitySettings;


    #endregion Fields
}
