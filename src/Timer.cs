using UnityEngine;

/// <summary>
/// Countdown widget: the label shows the whole seconds left from StartTime until zero or StopTimer.
/// </summary>
public class Timer : MonoBehaviour
{
    public UILabel Label;

    private float _timeLeft;
    private bool _isRunning;

    public void StartTime(int seconds)
    {
        _timeLeft = seconds;
        _isRunning = true;
        UpdateLabel();
    }

    public void StopTimer()
    {
        _isRunning = false;
    }

    void Update()
    {
        if (!_isRunning)
        {
            return;
        }
        _timeLeft = Mathf.Max(0f, _timeLeft - Time.deltaTime);
        _isRunning = _timeLeft > 0f;
        UpdateLabel();
    }

    private void UpdateLabel()
    {
        if (Label)
        {
            Label.text = Mathf.Ceil(_timeLeft).ToString();
        }
    }
}
