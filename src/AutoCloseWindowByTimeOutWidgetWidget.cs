/*
 * Runs a countdown held by its argument. Each frame, when an argument is set, it writes the
 * argument's whole-number value to the label and then advances the argument by the negated frame
 * time. Stop passes through to the argument.
 */
using com.VelteRel;
using com.VelteRel.Dialogs;

using UnityEngine;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent class displays time value.
/// </summary>
public class AutoCloseWindowByTimeOutWidgetWidget : NGUIWindowWidget
{
    public UILabel TimeLabel;

    /// <summary>
    /// Represent time out value.
    /// </summary>
    public int TimeOut;

    public IAutoCloseWindowByTimeOutWidgetWidgetArg Parameter
    {
        get
        {
            return (IAutoCloseWindowByTimeOutWidgetWidgetArg) base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }

    private void Update()
    {
        if (Parameter != null)
        {
            if (TimeLabel != null)
            {
                TimeLabel.text = Parameter.TimeValue.ToString();
            }

            // Passes the frame time negated, for example -0.02 for a 20 ms frame, so the label
            // always shows the value from before this frame's step.
            Parameter.UpdateTime(-Time.deltaTime);
        }
    }

    public void Stop()
    {
        if (Parameter != null)
        {
            Parameter.Stop();
        }
    }
}
