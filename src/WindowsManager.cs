using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class which provides easy functionality to use UiWindow classes.
/// </summary>
public class WindowsManager
{
    #region Fields

    /// <summary>
    /// Static state shared by the whole game. The factory list is refreshed from the scene on each
    /// lookup.
    /// </summary>
    static UiWindowsFactory[] _windowsFactories;
    static UiWindow _currentWindow;
    static UiWindow _currentModalWindow;
    static List<WindowParameterPair> _queue;

    /// <summary>
    /// Private class to store window with parameter
    /// </summary>
    private class WindowParameterPair
    {
        public readonly UiWindow Window;
        public readonly IParameter Parameter;
        public WindowParameterPair(UiWindow window, IParameter parameter)
        {
            Window = window;
            Parameter = parameter;
        }
    }

    #endregion

    /// <summary>
    /// Displays the window with parameter after a specified time.
    /// </summary>
    /// <typeparam name="T">The type of window</typeparam>    
    /// <param name="parameter">UiWindow's parameter</param>
    /// <param name="delay">delay before showing the window</param>   
    public static void ShowWindow<T>(IParameter parameter, int delay = 0) where T : UiWindow
    {
        // Takes the window from the first factory in the scene that yields one.
        T window = GetWindow<T>();
        
        if (!window)
        {
            return;
        }

        // Recorded as current even when the show is delayed or vetoed by a BeforeShow handler.
        _currentWindow = window;
        _currentWindow.Parameter = parameter;
        _currentWindow.Show(delay);
    }    
    
    
    /// <summary>
    /// Only one modal window is shown at a time. Later requests wait in first-in, first-out order,
    /// one entry per window type. Requesting the current modal again is ignored.
    /// </summary>
    public static void ShowModalWindow<T>(IParameter parameter, int delay = 0) where T : UiWindow
    {        
        T window = GetWindow<T>();

        if (!window)
        {
            return;
        }

        if (_currentModalWindow != null)
        {
            if (_currentModalWindow == window) return;

            if (_queue == null) _queue = new List<WindowParameterPair>();
            if (_queue.Find(c => c.Window.GetType() == window.GetType()) == null)
            {
                _queue.Add(new WindowParameterPair(window, parameter));
            }
            return;
        }

        _currentModalWindow = window;
        // Hooked so that hiding this modal advances the queue.
        _currentModalWindow.AfterHide += AfterHide;

        _currentModalWindow.Parameter = parameter;
        _currentModalWindow.Show(delay);
    }

    /// <summary>
    /// Unhooks the window that just hid so handlers do not pile up, then shows the next queued
    /// modal with no delay, or clears the slot.
    /// </summary>
    private static void AfterHide(object sender, EventArgs arg)
    {
        _currentModalWindow.AfterHide -= AfterHide;
        if (_queue != null && _queue.Count > 0)
        {
            WindowParameterPair pair = _queue[0];
            _queue.Remove(pair);

            _currentModalWindow = pair.Window;
            _currentModalWindow.AfterHide += AfterHide;
            _currentModalWindow.Parameter = pair.Parameter;
            _currentModalWindow.Show();
        }
        else
        {
            _currentModalWindow = null;
        }
    }
    

    /// <summary>
    /// Determines whether a window of the specified type is open.
    /// </summary>    
    /// <typeparam name="T">The type of window.</typeparam>
    /// <returns>
    /// 	<c>true</c> if window of the specified type is open; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsOpen<T>() where T : UiWindow
    {
        // Scans the scene on every call, so the answer covers all live factories.
        _windowsFactories = GameObject.FindObjectsOfType<UiWindowsFactory>();
        if (_windowsFactories != null)
        {
            foreach (UiWindowsFactory factory in _windowsFactories)
            {
                if (factory.IsOpen<T>())
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Hides the specific window.
    /// </summary>
    /// <typeparam name="T">The type of window.</typeparam>
    public static void HideWindow<T>() where T : UiWindow
    {
        T window = GetWindow<T>();
        
        if (!window)
        {
            return;
        }
        window.Hide();
    }

    /// <summary>
    /// Closes all open windows.
    /// </summary>
    public static void HideAllWindows()
    {        
        _windowsFactories = GameObject.FindObjectsOfType<UiWindowsFactory>();

        if (_windowsFactories != null)
        {
            foreach (UiWindowsFactory factory in _windowsFactories)
            {
                factory.HideAllWindows();
            }
        }
        // Only the non-modal current window is cleared. The modal slot and its queue are left as
        // they are.
        _currentWindow = null;
    }

    /// <summary>
    /// Closes all open windows except one
    /// </summary>
    public static void HideAllExcept<T>()
            where T : UiWindow
    {
        _windowsFactories = GameObject.FindObjectsOfType<UiWindowsFactory>();

        if (_windowsFactories != null)
        {
            foreach (UiWindowsFactory factory in _windowsFactories)
            {
                factory.HideAllWindowsExcept<T>();
            }
        }
    }

    /// <summary>
    /// Hides only the window last opened through ShowWindow.
    /// </summary>
    public static void HideCurrent()
    {
        if (_currentWindow)
        {
            _currentWindow.Hide();
            _currentWindow = null;
        }
    }

    /// <summary>
    /// Returns null when the scene has no factory. Otherwise returns the first factory's result.
    /// </summary>
    private static T GetWindow<T>() where T : UiWindow
    {
        T window = null;
        _windowsFactories = GameObject.FindObjectsOfType<UiWindowsFactory>();
        if (_windowsFactories != null)
        {
            foreach (UiWindowsFactory factory in _windowsFactories)
            {
                window = factory.GetWindow<T>();
                if (window)
                {
                    break;
                }
            }
        }
        return window;
    }
}
