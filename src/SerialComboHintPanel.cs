/*
 * Shows the hint widget and timer for the fighter's serial combos and turns combo outcomes into
 * course progress. Setting Fighter binds the panel to the fighter's FighterSerialComboClient and
 * FighterCourse and creates the widget. Start, stop, pause and combo-change events then show, hide
 * and refill the widget. Completion, miss and timeout handlers are attached per combo and removed
 * at the first outcome. CheckCount and OnFreedHandler share _isFaild, _isNextCombo and
 * _isSubsribedOnFreed to choose between repeating the combo, moving to the next one and advancing
 * the screenplay, waiting for OnFreed while the fighter is busy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;
using AnimationSystem;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games;

public class SerialComboHintPanel : MonoBehaviour
{
    /// <summary>
    /// The direction.
    /// </summary>
    public DirectionType Direction;

    public TimerSliderWidget Timer;

    /// <summary>
    /// Time for combo display
    /// </summary>
    public float TimeOfLifeCombo;

    private IFighter _fighter;

    private FighterSerialCombo _serialCombo;
    private FighterCourse _course;
    private ComboWidget _widget;
    private bool _isSubscribed;
    private bool _isSubscribedToFail;


    public UIGrid Grid;
    public ComboWidget ComboWidgetPrefab;


    private bool _isFaild;
    private bool _isNextCombo;
    private bool _isSubsribedOnFreed = false;
    private bool _isCan = false;

    /// <summary>
    /// Fighter
    /// </summary>
    public IFighter Fighter
    {
        get
        {
            return _fighter;
        }
        // Ignores null and the current fighter. Handlers on the previous combo component are
        // removed before the new one is looked up, so its events stop reaching the panel.
        set
        {
            if(_fighter != value && value != null)
            {
                Unsubscribe();
                UnsubscribeFromFail();
                _fighter = value;
                _serialCombo = Fighter.GetComponent<FighterSerialComboClient>();
                _course = Fighter.GetComponent<FighterCourse>();
                Subscribe();
                CreateWidget();
            }
        }
    }

    private void Subscribe()
    {
        if(_serialCombo != null && !_isSubscribed)
        {
            _isSubscribed = true;
            _serialCombo.OnStarted += OnStartedHandler;
            _serialCombo.OnStoped += OnStopedHandler;
            _serialCombo.OnPaused += OnPusedHandler;
            _serialCombo.OnChangedCombo += OnChangedComboHandler;
            _serialCombo.OnAction += OnActionHandler;
        }
    }

    private void Unsubscribe()
    {
        if(_serialCombo != null && _isSubscribed)
        {
            _isSubscribed = false;
            _serialCombo.OnStarted -= OnStartedHandler;
            _serialCombo.OnStoped -= OnStopedHandler;
            _serialCombo.OnPaused -= OnPusedHandler;    
            _serialCombo.OnChangedCombo -= OnChangedComboHandler;
            _serialCombo.OnAction -= OnActionHandler;
        }
    }

    /// <summary>
    /// Attached in OnChangedComboHandler and removed by whichever of completion, miss or timeout
    /// fires first, so each combo yields at most one handled outcome.
    /// </summary>
    private void SubscribeToFail()
    {
        if(_serialCombo != null && !_isSubscribedToFail)
        {
            _isSubscribedToFail = true;
            _serialCombo.OnComboCompleted += OnComboCompletedHandler;
            _serialCombo.OnMissed += OnMissedHandler;
            _serialCombo.OnFailedByTime += OnFailedByTimeHandler;
        }
    }

    private void UnsubscribeFromFail()
    {
        if(_serialCombo != null && _isSubscribedToFail)
        {
            _isSubscribedToFail = false;
            _serialCombo.OnComboCompleted -= OnComboCompletedHandler;
            _serialCombo.OnMissed -= OnMissedHandler;
            _serialCombo.OnFailedByTime -= OnFailedByTimeHandler;
        }
    }

    void OnActionHandler (IFighter fighter)
    {
        _isCan = true;
    }

    /// <summary>
    /// Globals access point
    /// </summary>
    public static SerialComboHintPanel I { get; private set; }

    void OnInterruptedTimeHandler()
    {
        HideCombo();
    }

    /// <summary>
    /// A miss keeps the hint visible only when the current sequence part must be repeated. The
    /// "Missed" word shows for 0.5 s, and its callback runs CheckCount.
    /// </summary>
    void OnMissedHandler()
    {
        UnsubscribeFromFail();
        _isFaild = true;
        if(!_serialCombo.CurrentlyCombo.CurrentlySequencePart.IsNeedRepeatIfMissed)
        {
            HideCombo();
        }
        WordsTexterRender.I.Show(Word.Missed, ColorsCollection.I.Red, 0.5f, CheckCount);
        SoundManager.PlayeAllSFX(76);
    }

    /// <summary>
    /// Behaves like a miss, but the word stays for 1 s.
    /// </summary>
    void OnFailedByTimeHandler()
    {
        UnsubscribeFromFail();
        _isFaild = true;
        if(!_serialCombo.CurrentlyCombo.CurrentlySequencePart.IsNeedRepeatIfMissed)
        {
            HideCombo();
        }
        WordsTexterRender.I.Show(Word.Missed, ColorsCollection.I.Red, 1f, CheckCount);
        SoundManager.PlayeAllSFX(76);
    }

    /// <summary>
    /// Requires the current screenplay step to be a CSComboStep. The target is met when Count
    /// equals its CountOfCombo and either the combo did not fail or its part needs no repeat; the
    /// screenplay then advances now, or on OnFreed if the fighter is busy. Otherwise a success
    /// waits for OnFreed, while a failure calls OnFreedHandler at once. Example: with CountOfCombo
    /// 3, Count 2 after a success sets _isNextCombo and waits.
    /// </summary>
    private void CheckCount()
    {
        // Засада проверки на влияет ли на выполнение сценария правильное использование такого типа комбинаций.
        if(_serialCombo.Count == (_course.CurrentlyCourse.Screenplay.CurrentlyStep as CSComboStep).CountOfCombo &&
            (!_serialCombo.CurrentlyCombo.CurrentlySequencePart.IsNeedRepeatIfMissed || !_isFaild))
        {
            _isNextCombo = false;
            if(_fighter.IsBusy && !_isSubsribedOnFreed)
            {
                _isSubsribedOnFreed = true;
            }
            else
            {
                ScreenplayNext();
            }
        }
        else
        {
            if(!_isSubsribedOnFreed)
            {
                _isNextCombo = true;
                _isSubsribedOnFreed = !_isFaild;
                if(_isFaild)
                {
                    OnFreedHandler(null);
                }
            }
        }
        // The OnFreed subscription is made here, after both branches have decided whether waiting
        // is needed.
        if(_isSubsribedOnFreed)
        {
            _fighter.OnFreed += OnFreedHandler;
        }
    }

    private IEnumerator ScreenplayNext(float time)
    {
        yield return new WaitForSeconds(time);
        ScreenplayNext();
    }

    /// <summary>
    /// checksuccessfulSeries runs before SuccessfulSeries is read and passed to the course.
    /// </summary>
    private void ScreenplayNext()
    {
        _serialCombo.checksuccessfulSeries();
        _course.ScreenplayNext(_serialCombo.SuccessfulSeries);
    }

    /// <summary>
    /// Acts only when the fighter's action name contains "ComboEnd" or a failure is pending;
    /// otherwise it stays subscribed for the next freed event. A failure on a repeat-required part
    /// repeats the combo, a reached target advances the screenplay, and anything else moves to the
    /// next combo. _isFaild is cleared in every branch.
    /// </summary>
    void OnFreedHandler(IFighter fighter)
    {

        if(_fighter.Action.ToString().Contains("ComboEnd") || _isFaild)
        {
            _isSubsribedOnFreed = false;
            _fighter.OnFreed -= OnFreedHandler;
            if(_isFaild && _serialCombo.CurrentlyCombo.CurrentlySequencePart.IsNeedRepeatIfMissed)
            {
                _isFaild = false;
                _serialCombo.Repeat();
            }
            else
            if(!_isNextCombo)
            {
                _isFaild = false;
                _serialCombo.checksuccessfulSeries();
                _course.ScreenplayNext(_serialCombo.SuccessfulSeries);
            }
            else
            {
                _isFaild = false;
                _serialCombo.checksuccessfulSeries();
                _serialCombo.GotoNext();
            }
        }
    }

    /// <summary>
    /// Command sources stay locked from completion until OnChangedComboHandler unlocks them.
    /// Sequences of five or more parts play a different sound from shorter ones. The step is marked
    /// done before CheckCount decides what follows.
    /// </summary>
    void OnComboCompletedHandler(IFighter fighter)
    {
        CommandSourceManager.I.LockAll();

        UnsubscribeFromFail();

        StartCoroutine(HideComboByTime(0.5f));

        if(_serialCombo.CurrentlyCombo.Sequence.Length >= 5)
        {
            SoundManager.PlayeAllSFX(48);
        }
        else
        {
            SoundManager.PlayeAllSFX(50);
        }
        _course.CurrentlyCourse.Screenplay.CurrentlyStep.Done();
        CheckCount();
        _isCan=false;
    }

    /// <summary>
    /// Needs the widget made by the Fighter setter; it is filled and moved from its off-screen spot
    /// into the Grid.
    /// </summary>
    void OnStartedHandler(IFighter fighter)
    {
        SetCombo();
        SetToGrid(_widget.transform);
    }

    void OnStopedHandler(IFighter fighter)
    {
        HideCombo();
    }

    void OnPusedHandler(IFighter fighter)
    {
        StartCoroutine(HideComboByTime(0.5f));
    }

    private void HideCombo()
    {
        if(Timer)
        {
            Timer.Hide();
        }
        if(_widget)
        {
            _widget.Hide();
        }
    }

    private IEnumerator HideComboByTime(float time)
    {
        yield return new WaitForSeconds(time);
        HideCombo();
    }

    /// <summary>
    /// Starts a new combo: it unlocks command sources, attaches the outcome handlers, restarts the
    /// timer and fills the widget. It then starts the current tutorial, or advances it a step if
    /// already started.
    /// </summary>
    void OnChangedComboHandler(IFighter fighter)
    {
        _isCan=true;
        CommandSourceManager.I.UnlockAll();

        SubscribeToFail();

        if(Timer)
        {
            Timer.Show();
            Timer.StartTime();
        }

        SetCombo();

        if(TutorialsManager.I.IsActivated)
        {
            if(!TutorialsManager.I.CurrentlyTutorial.IsStarted)
            {
                TutorialsManager.I.CurrentlyTutorial.Start();
            }
            else
            {
                TutorialsManager.I.CurrentlyTutorial.Next();
            }
        }
    }

    void SetCombo()
    {
        if(_widget)
        {
            _widget.Show();
            _widget.Parameter = new ComboWidgetArg(_serialCombo.CurrentlyCombo);
            _widget.Active();
        }
    }

    /// <summary>
    /// The timer's duration is taken from TimeOfLifeCombo only here.
    /// </summary>
    void Awake()
    {
        I = this;
        if(Timer)
        {
            Timer.Time = TimeOfLifeCombo;
            Timer.Hide();
        }
    }

    /// <summary>
    /// Needs a UIRoot in the scene. The clone is parked at (1000, 1000, 1000) with zero scale, so
    /// it stays invisible until SetToGrid gives it unit scale under the Grid.
    /// </summary>
    void CreateWidget()
    {
        if(_serialCombo != null && ComboWidgetPrefab)
        {
            _widget = Instantiate(ComboWidgetPrefab) as ComboWidget;
            if(_widget)
            {
                _widget.transform.parent = FindObjectOfType<UIRoot>().transform;
                _widget.transform.localPosition = new Vector3(1000, 1000, 1000);
                _widget.transform.localScale = Vector3.zero;
                _widget.transform.localRotation = Quaternion.identity;
                _widget.Active();
            }
        }
    }

    void OnDestroy()
    {
        I = null;
        _widget = null;
        Unsubscribe();
    }

    private void SetToGrid(Transform widget)
    {
        if(widget && Grid)
        {
            widget.transform.parent = Grid.transform;
            widget.transform.localPosition = Vector3.zero;
            widget.transform.localScale = Vector3.one;
            widget.transform.localRotation = Quaternion.identity;
        }
    }

    private void RemoveFromGrid(Transform widget)
    {
        if(widget && Grid)
        {
            widget.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Show and Hide both reset the combo count, so counting toward CountOfCombo restarts from 0
    /// each time.
    /// </summary>
    public void Show()
    {
        Subscribe();
        if(_serialCombo != null)
        {
            _serialCombo.ResetCount();
        }
    }

    public void Hide()
    {
        Unsubscribe();
        if(_serialCombo != null)
        {
            _serialCombo.ResetCount();
        }
    }
}
