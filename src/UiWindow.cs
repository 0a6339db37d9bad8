/*
 * Base window component that shows and hides its own game object through cancelable steps and
 * raises events around each step. Show and Hide each raise a Before event whose handlers can set
 * Cancel to stop the change. If nothing cancels, the method switches the game object's active
 * state, updates the visibility flag, and then raises the After event. Show(int) with a positive
 * delay waits in a coroutine and then takes the same path.
 */
using System;
using System.Collections;
using UnityEngine;
/// <summary>
/// Base class for all windows that the UiWindowsFactory uses.
/// </summary>
public abstract class UiWindow : HasParameter
{
    public bool IsForPhone;
    public Vector3 PhoneScale = Vector3.one;

    /// <summary>
    /// Changes only after a Show or Hide that was not cancelled, so it records the last completed
    /// change.
    /// </summary>
    bool _isVisible;

    event EventHandler<CancelEventArgs> beforeShow;
    event EventHandler afterShow;
    event EventHandler<CancelEventArgs> beforeHide;
    event EventHandler afterHide;

    public event EventHandler<CancelEventArgs> BeforeShow
    {
        add { beforeShow += value; }
        remove { beforeShow -= value; }
    }

    public event EventHandler AfterShow
    {
        add { afterShow += value; }
        remove { afterShow -= value; }
    }

    public event EventHandler<CancelEventArgs> BeforeHide
    {
        add { beforeHide += value; }
        remove { beforeHide -= value; }
    }

    public event EventHandler AfterHide
    {
        add { afterHide += value; }
        remove { afterHide -= value; }
    }

    public bool IsVisible
    {
        get { return _isVisible; }
    }

    public virtual void Show()
    {
        CancelEventArgs e = new CancelEventArgs();
        OnBeforeShow(e);
        if (e.Cancel)
        {
            return;
        }

		SetActive(gameObject, true);
        _isVisible = true;

        OnAfterShow();
    }

    /// <summary>
    /// A delay of zero or less shows the window at once. A positive delay is in whole seconds: a
    /// delay of 3 waits three seconds with WaitForSeconds and then calls the normal Show.
    /// </summary>
    public virtual void Show(int delay)
    {
        if (delay <= 0)
        {
            Show();
            return;
        }
        StartCoroutine(WaitAndShow(delay));
    }

    private IEnumerator WaitAndShow(int delay)
    {
        yield return new WaitForSeconds(delay);
        Show();
    }

    public virtual void Hide()
    {
        CancelEventArgs e = new CancelEventArgs();
        OnBeforeHide(e);
        if (e.Cancel)
        {
            return;
        }

		SetActive(gameObject, false);
        _isVisible = false;

        OnAfterHide();
    }    

    /// <summary>
    /// All handlers share one args object, so the value of Cancel after the last handler runs
    /// decides whether the show goes ahead.
    /// </summary>
    void OnBeforeShow(CancelEventArgs e)
    {
        if (beforeShow != null)
        {
            beforeShow(this, e);
        }
    }

    void OnAfterShow()
    {
        if (afterShow != null)
        {
            afterShow(this, EventArgs.Empty);
        }
    }    

    /// <summary>
    /// Works like OnBeforeShow: the Cancel value left by the last handler decides whether Hide
    /// returns early.
    /// </summary>
    void OnBeforeHide(CancelEventArgs e)
    {
        if (beforeHide != null)
        {
            beforeHide(this, e);
        }
    }

    void OnAfterHide()
    {
        if (afterHide != null)
        {
            afterHide(this, EventArgs.Empty);
        }
    }
}

/// <summary>
/// Carries the flag that Before handlers set to stop a show or hide.
/// </summary>
public class CancelEventArgs : EventArgs
{
    public bool Cancel;
}
