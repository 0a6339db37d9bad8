/*
 * Shows a countdown as hh:mm:ss on a label. SetTimer records the start time and length and raises
 * a flag. The next Update turns that flag into a fresh one-second Cycle coroutine. Cycle
 * recomputes the remaining whole seconds, redraws the label and reschedules itself while time is
 * left. At zero, or with the label hidden, it starts a coroutine that runs the callback five
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System;


public class StopWatch: MonoBehaviour
{
    private float _fixedTime;
    private float _seconds;
    private int _antiSpamServer;
    public UILabel Label;
    public bool StartTimer = false;
    public Action _callback = null;
    
    public void Start()
    {
    }

    public void Update() {
        if (StartTimer)
        {
            StartTimer = false;
            StopAllCoroutines();
            StartCoroutine(Cycle());
        }
    }

    public void SetTimer(int seconds, Action callback = null)
    {
        _fixedTime = Time.time;
        _seconds = seconds;
        if (seconds == 0)
        {
            // Consecutive calls with zero seconds are counted, and from the third such call on the
            // timer is not restarted. Any nonzero length resets the count.
            _antiSpamServer++;
        }
        else
        {
            _antiSpamServer = 0;
        }
        if (_antiSpamServer < 3)
        {
            StartTimer = true;
        }
        _callback = callback;
    }

    public void Stop()
    {
        // With the length zero, the next Cycle tick sees negative time left and schedules the
        // callback if one is set.
        _fixedTime = Time.time;
        _seconds = 0;
    }

    IEnumerator StartCallback() {
        yield return new WaitForSeconds(5.0f);
        _callback();
    }

    IEnumerator Cycle() {
        yield return new WaitForSeconds(1);
        int currentSeconds = (int)(_fixedTime + _seconds - Time.time);        
        if (Label != null) {
            if (currentSeconds >= 0 && Label.gameObject.activeSelf)
            {
                // Example: 3725 seconds gives 1 hour, 2 minutes and 5 seconds, shown as 01:02:05.
                int hours = Mathf.FloorToInt(currentSeconds / 3600);
                int minutes = Mathf.FloorToInt((currentSeconds - hours * 3600) / 60);
                int seconds = Mathf.FloorToInt(currentSeconds - hours * 3600 - minutes * 60);
                Label.text =
                    (string.Format("{0:00}", hours)) + ":" + //hours
                    (string.Format("{0:00}", minutes)) + ":" + //minutes
                    (string.Format("{0:00}", seconds)); // seconds
                if (currentSeconds > 0)
                {
                    StartCoroutine(Cycle());
                }
                else
                {
                    if (_callback != null)
                    {
                        StartCoroutine(StartCallback());
                    }
                }
            }
            else
            {
                if (_callback != null)
                {
                    StartCoroutine(StartCallback());
                }
            }
        } 
        else {
            // Without a label the cycle keeps rescheduling itself every second.
            StartCoroutine(Cycle());
        }
    }
}
