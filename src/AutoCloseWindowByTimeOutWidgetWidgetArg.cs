/*
 * Holds the countdown for the auto-close widget and reacts when it completes. The constructor
 * creates an Extrapolator from the timeout and 0, subscribes to its completion, and starts it.
 * UpdateTime feeds it frame deltas. On completion the handler runs the optional callback, then
 * shows a message dialog whose OK hides all windows and restores the main screen and its menu.
 * Stop unsubscribes before stopping, so a stopped countdown cannot reach the handler.
 */
using System;
using com.VelteRel;
using com.VelteRel.Dialogs;
using com.VelteRel.Extrapolator;
using UnityEngine;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent AutoCloseWindowByTimeOutWidgetWidget widget argument class.
/// </summary>
public class AutoCloseWindowByTimeOutWidgetWidgetArg : IAutoCloseWindowByTimeOutWidgetWidgetArg
{
    private readonly Extrapolator _timeOut;

    private readonly string _message;

    private readonly MainScreen _mainScreen;

    private Action _onAction;

    public AutoCloseWindowByTimeOutWidgetWidgetArg(int timeOut, string message, MainScreen mainScreen, Action onAction = null)
    {
        _message = message;
        _mainScreen = mainScreen;
        _onAction = onAction;

        float value = timeOut;

        _timeOut = new Extrapolator(value, 0f);
        _timeOut.OnCompleted += OnCompletedTimeOutHandler;
        _timeOut.Start();
    }

    public int TimeValue
    {
        get
        {
            return _timeOut.Value;
        }
    }

    public void UpdateTime(float dlTime)
    {
        _timeOut.Update(dlTime);
    }

    public void Stop()
    {
        _timeOut.OnCompleted -= OnCompletedTimeOutHandler;
        _timeOut.Stop();
    }

    private void OnCompletedTimeOutHandler()
    {
        // Unsubscribes first, so a second completion signal cannot run the callback or open
        // another dialog.
        _timeOut.OnCompleted -= OnCompletedTimeOutHandler;

        if (_onAction != null)
        {
            _onAction();
        }

        DialogManager.ShowDialog(new WindowMessageArg(_message)
            {
                ActionOk = () =>
                    {
                        WindowsManager.HideAllWindows();
                        _mainScreen.gameObject.SetActive(true);
                        _mainScreen.ShowMenu(true);
                    }
            });
    }
}
