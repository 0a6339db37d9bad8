/*
 * Window for choosing between playing friends and playing a random opponent. Both buttons hide the
 * window first and then start the chosen flow through its IWindowSelectOpponentArg. Hide always
 * calls the parameter's Close before NGUI's own hide. As a result, Close runs before StartFriends
 * or StartRandom.
 */
using UnityEngine;

public class WindowSelectOpponent : NGUIWindow
{
    public UIButton ButtonSilver;
    public UIButton ButtonGold;

    public enum League
    {
        Silver = 0,
        Gold = 1,
    }

    public IWindowSelectOpponentArg Parameter {
        get
        {
            // Explicit cast of the untyped HasParameter value. A parameter of another type throws
            // InvalidCastException here.
            return (IWindowSelectOpponentArg)((HasParameter)this).Parameter;
        }

        set
        {
            ((HasParameter)this).Parameter = value;
        }
    }

    
    /// <summary>
    /// With no parameter, the press does nothing and the window stays open.
    /// </summary>
    public void PlayFriends()
    {
        if (Parameter != null)
        {
            Hide();
            Parameter.StartFriends();
        }
    }

    public void PlayRandom()
    {
        if (Parameter != null)
        {
            Hide();
            Parameter.StartRandom();
        }
    }

    public override void Hide()
    {
        // Close runs on every hide, including the hide inside PlayFriends and PlayRandom.
        if (Parameter != null)
        {
            Parameter.Close();
        }

        base.Hide();
    }
}
