/*
 * Drives the boost window. ReadParameter gives an argument to each probability-action widget, to
 * the free-points panel and to each boost widget. It then locks or unlocks the probability
 * widgets, and shows or hides the free-points group, depending on which AI settings type is
 * active. Each settings button asks the window parameter to switch settings. Only when the
 * parameter reports a change does the window push the current settings to every probability widget
 * again and reapply the lock state. ReadParameter must run before any refresh, because the refresh
 * writes into the widget arguments that ReadParameter creates.
 */
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AI.Settings;
using Privanor;

public class WindowBoost : NGUIWindow
{
    #region Properties

    /// <summary>
    /// The setter stores only the first value it receives; later assignments are ignored while a
    /// parameter is set, so the window keeps the argument it was opened with.
    /// </summary>
    public IWindowBoostArg Parameter
    {
        get
        {
            return (IWindowBoostArg)base.Parameter;
        }
        set
        {
            if (base.Parameter == null)
            {
                base.Parameter = value;
            }
        }
    }

    #endregion Properties

    #region Methods

    public void Start()
    {
    }

    protected override void ReadParameter()
    {
        DebugManager.Log("ReadParameter Parameter = " + Parameter);
        base.ReadParameter();

        // Each probability widget gets a new argument bound to the window parameter and to that
        // widget's own command.
        for (int i = 0; i < SettingProbabilityActionWidgets.Length; i++)
        {
            SettingProbabilityActionWidgets[i].Parameter = new SettingProbabilityActionWidgetArg(Parameter, SettingProbabilityActionWidgets[i].Command, 0, 8);
        }

        // A single free-points argument is created here and passed to every boost widget below, so
        // all boost selections go through the same object.
        BoostFreePoints.Parameter = new WindowBoostFreePointsArg(4);

        for (int i = 0; i < BoostWidgets.Length; i++)
        {
            BoostWidgets[i].Parameter = new WindowBoostWidgetArg(BoostFreePoints.Parameter, BoostWidgets[i].BoostType);
        }

        // The checks compare exact runtime types, so a subclass of either default settings type
        // falls to the last branch. Blocking and shunning defaults hide free points and lock the
        // widgets; any other settings type leaves the widgets editable and shows free points.
        if (Parameter != null)
        {
            if (Parameter.ProbabilitySettings.GetType() == typeof(AiDefenceBlockingSettingDefault))
            {
                RefreshProbabilityActionWidget(true, true);
            }
            else if (Parameter.ProbabilitySettings.GetType() == typeof(AiDefenceShunningSettingDefault))
            {
                RefreshProbabilityActionWidget(true, true);
            }
            else
            {
                RefreshProbabilityActionWidget(false, false);
            }
        }
    }

    private void Update()
    {
        // Because this runs every frame, the visibility set here replaces whatever
        // RefreshProbabilityActionWidget chose. The group is active only while the count is above
        // zero: a count of 3 shows it and 0 hides it.
        if (Parameter != null && FreePointsLabel)
        {
            FreePointsGroup.SetActive(Parameter.FreePoints > 0);
            FreePointsLabel.text = Parameter.FreePoints.ToString();
        }
    }

    public void SetBlockingSetting()
    {
        // A false return means blocking settings were already current, so the widgets are not
        // refreshed.
        if (Parameter != null && Parameter.SetProbabilitySettings(ProbabilitySettingsType.Blocking))
        {
            RefreshProbabilityActionWidget(true, true);
        }
    }

    public void SetShunningSetting()
    {
        if (Parameter != null && Parameter.SetProbabilitySettings(ProbabilitySettingsType.Shunning))
        {
            RefreshProbabilityActionWidget(true, true);
        }
    }

    public void SetHandSetting()
    {
        // Hand settings stay editable, so the widgets are unlocked and free points are shown.
        if (Parameter != null && Parameter.SetProbabilitySettings(ProbabilitySettingsType.Hand))
        {
            RefreshProbabilityActionWidget(false, false);
        }
    }

    /// <summary>
    /// Settings are copied into the widgets and their marks updated before the lock state is
    /// applied. The free-points group is toggled only when one is assigned.
    /// </summary>
    private void RefreshProbabilityActionWidget(bool hideFreePoints, bool lockProbabilitySettings)
    {
        IntiSettingProbabilityActionWidgets();

        if (lockProbabilitySettings)
        {
            LockAllProbabilitySettings();
        }
        else
        {
            UnlockAllProbabilitySettings();
        }

        if (FreePointsGroup)
        {
            FreePointsGroup.SetActive(!hideFreePoints);
        }
    }

    /// <summary>
    /// Expects each widget to already have an argument from ReadParameter. It copies the window's
    /// current settings into each argument and refreshes that widget's mark.
    /// </summary>
    private void IntiSettingProbabilityActionWidgets()
    {
        for (int i = 0; i < SettingProbabilityActionWidgets.Length; i++)
        {
            SettingProbabilityActionWidgets[i].Parameter.ProbabilitySettings = Parameter.ProbabilitySettings;
            SettingProbabilityActionWidgets[i].EditMarkStatus();
        }
    }

    private void LockAllProbabilitySettings()
    {
        for (int i = 0; i < SettingProbabilityActionWidgets.Length; i++)
        {
            SettingProbabilityActionWidgets[i].Lock();
        }
    }

    private void UnlockAllProbabilitySettings()
    {
        for (int i = 0; i < SettingProbabilityActionWidgets.Length; i++)
        {
            SettingProbabilityActionWidgets[i].Unlock();
        }
    }

    /// <summary>
    /// The window hides even when no parameter is set.
    /// </summary>
    public void SelectCharacter()
    {
        if (Parameter != null)
        {
            Parameter.SelectCharacter();
        }

        Hide();
    }

    /// <summary>
    /// Unlike SelectCharacter, this leaves the window open; the outcome depends entirely on the
    /// parameter's GotoBattle.
    /// </summary>
    public void GotoBattle()
    {
        if (Parameter != null)
        {
            Parameter.GotoBattle();
        }
    }

    #endregion Methods

    #region Fields
    public SettingProbabilityActionWidget[] SettingProbabilityActionWidgets;
    public UILabel FreePointsLabel;
    public GameObject FreePointsGroup;
    public WindowBoostFreePoints BoostFreePoints;
    public WindowBoostWidget[] BoostWidgets;

    #endregion Fields
}
