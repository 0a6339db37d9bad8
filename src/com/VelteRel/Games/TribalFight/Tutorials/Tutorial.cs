/*
 * Tracks one tutorial as an ordered list of steps, moving an index through them and passing each
 * step's done, shown and hidden events on to its own listeners. Start subscribes to the first
 * step. A step that finishes raises OnStepDone. If that step is the last one, or its
 * Specifications mark it as last, the tutorial is done; otherwise Next must be called to move on.
 * The done flag is saved through SaveManager under the id plus a save key and read back on
 * construction. Finishing makes child tutorials available and may report to TutorialsManager
 * before raising OnTutorialDone.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Saver;

namespace com.VelteRel.Games.TribalFight.Tutorials
{
    /// <summary>
    /// Type for Tutorial system. Based on TutorialStep.
    /// </summary>
    public class Tutorial : IData
    {
        /// <summary>
        /// Used as the id, name and description of the placeholder tutorial built by the
        /// parameterless constructor.
        /// </summary>
        internal const string Empty = "Empty";

        /// <summary>
        /// Each event wraps a private delegate field, and every raiser checks that field for null,
        /// so raising an event with no listeners does nothing.
        /// </summary>
        public event Action OnTutorialDone
        {
            add { _onTuturialDone += value; }
            remove { _onTuturialDone -= value; }
        }
        public event Action OnPlayed
        {
            add { _onPlayed += value; }
            remove { _onPlayed -= value; }
        }
        public event Action OnPaused
        {
            add { _onPaused += value; }
            remove { _onPaused -= value; }
        }
        public event Action OnStoped
        {
            add { _onStoped += value; }
            remove { _onStoped -= value; }
        }
        public event Action<Tutorial> OnAvailabled
        {
            add { _onAvailabled += value; }
            remove { _onAvailabled -= value; }
        }
        public event Action<TutorialStep> OnStepDone
        {
            add { _onStepDone += value; }
            remove { _onStepDone -= value; }
        }
        public event Action<TutorialStep> OnStepHided
        {
            add { _onStepHided += value; }
            remove { _onStepHided -= value; }
        }
        public event Action<TutorialStep> OnStepShowed
        {
            add { _onStepShowed += value; }
            remove { _onStepShowed -= value; }
        }
        public event Action<TutorialStep> OnStepStarted
        {
            add { _onStepStarted += value; }
            remove { _onStepStarted -= value; }
        }
        private Action _onTuturialDone;
        private Action _onPlayed;
        private Action _onPaused;
        private Action _onStoped;
        private Action<Tutorial> _onAvailabled;
        private Action<TutorialStep> _onStepDone;
        private Action<TutorialStep> _onStepHided;
        private Action<TutorialStep> _onStepShowed;
        private Action<TutorialStep> _onStepStarted;

        public readonly String Id;
        public readonly String Name;
        public readonly String Description;

        /// <summary>
        /// Is tutorial done.
        /// </summary>
        public bool IsDone
        {
            get { return _isDone; }
            // Runs only on a real change, in either direction. Every child given to SetChilds is
            // made available, the index jumps to the last step, and the new value is saved as 1 or
            // 0.
            internal set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    if (_childs != null)
                    {
                        foreach (var child in _childs)
                        {
                            child.IsAvailable = true;
                        }
                    }
                    // With 4 steps this sets the index to 3, so CurrentlyStep becomes the final
                    // step; _steps must already be filled when this runs.
                    _indexStep = _steps.Count - 1;
                    SaveManager.I.SetInt(Id + SaveKey.TutorialIsDone, IsDone ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Is tutorial started.
        /// </summary>
        public bool IsStarted
        {
            get;
            private set;
        }

        /// <summary>
        /// Is tutorial working (if false, tutorial is paused).
        /// </summary>
        public bool IsPlay
        {
            get;
            private set;
        }

        /// <summary>
        /// Only set inside this class, by the constructors and by a parent tutorial's IsDone
        /// setter.
        /// </summary>
        public bool IsAvailable
        {
            get { return _isAvailable; }
            private set
            {
                if (_isAvailable != value)
                {
                    _isAvailable = value;
                    // Raised only on a false-to-true change. No listener can be attached during
                    // construction, so nothing fires then.
                    if (_isAvailable && _onAvailabled != null) _onAvailabled(this);
                }
            }
        }

        public readonly bool IsFinal;
        private bool _isDone, _isAvailable;
        /// <summary>
        /// -1 means not started: CurrentlyStep returns the empty step until Start moves the index
        /// to 0.
        /// </summary>
        private int _indexStep = -1;
        private List<TutorialStep> _steps;
        private Tutorial[] _childs;
        private TutorialStep _emptyStep;

        /// <summary>
        /// Builds a placeholder with one default step. Unlike the other constructor it does not
        /// call Load, so nothing is read from saved data.
        /// </summary>
        public Tutorial()
        {
            Id = Name = Description = Empty;
            IsFinal = true;
            IsAvailable = true;
            _steps = new List<TutorialStep>();
            _steps.Add(new TutorialStep());
            _emptyStep = new TutorialStep();
        }

        public Tutorial(String id, String name, String description, bool isAvailable, bool isFinal, params TutorialStep[] steps)
        {
            Id = id;
            Name = name;
            Description = description;
            IsFinal = isFinal;
            IsAvailable = isAvailable;
            _steps = new List<TutorialStep>();
            _steps.AddRange(steps);
            _emptyStep = new TutorialStep();
            // Load must come last because the IsDone setter reads _steps.Count. _childs is still
            // null here, so a loaded done state makes no children available.
            Load();
        }

        /// <summary>
        /// Children are only made available when this tutorial's IsDone changes. Setting them after
        /// that change affects them only at the next change.
        /// </summary>
        public void SetChilds(params Tutorial[] childs)
        {
            _childs = childs;
        }

        public TutorialStep CurrentlyStep
        {
            get
            {
                // Any out-of-range index, such as -1 before Start or Count, returns the shared
                // empty step instead of throwing.
                if (_indexStep > _steps.Count - 1 || _indexStep < 0)
                {
                    return _emptyStep;
                }
                return _steps[_indexStep];
            }
        }

        public void Start()
        {
            // A done tutorial cannot start. After Stop, Start runs Init again from the current
            // index, which is not reset, so it moves on to the next step.
            if (!IsStarted && !IsDone)
            {
                IsStarted = IsPlay = true;
                Init();
            }
        }

        public void Stop()
        {
            if (IsStarted)
            {
                // IsPlay, the index and the step subscriptions are left as they are.
                IsStarted = false;
                if (_onStoped != null) _onStoped();
            }
        }

        internal void Undone()
        {
            IsDone = false;
        }

        public void Done()
        {
            IsDone = true;
            // When the manager is initialised, OnTutorialDone fires only inside Finish's callback;
            // otherwise it fires at once.
            if (TutorialsManager.I.IsInited)
            {
                TutorialsManager.I.Finish(Id, () =>
                {
                    if (_onTuturialDone != null) _onTuturialDone();
                });
            }
            else
            {
                if (_onTuturialDone != null) _onTuturialDone();
            }
        }

        private void Init()
        {
            IncreaseIndex();
            SubscribeToEventsOfCurrentlyStep();
        }

        public void Next()
        {
            if (IsStarted && IsPlay)
            {
                // The index moves on only once the current step reports done; otherwise the call
                // is ignored.
                if (CurrentlyStep != null && !CurrentlyStep.IsDone) return;
                UnsubscribeToEventsOfCurrentlyStep();
                IncreaseIndex();
                SubscribeToEventsOfCurrentlyStep();
            }
        }

        public void GotoStep(string stepId)
        {
            var step = _steps.Find(c=>c.Id == stepId);
            if (step != null)
            {
                // Clearing IsDone first may run its setter, which moves the index to the last step
                // and saves 0. The index is then overwritten with the found step's position. An
                // unknown id leaves everything unchanged.
                IsDone = false;
                UnsubscribeToEventsOfCurrentlyStep();
                _indexStep = _steps.IndexOf(step);
                SubscribeToEventsOfCurrentlyStep();
                // Raised directly here because the index is set without IncreaseIndex.
                if (_onStepStarted != null) _onStepStarted(CurrentlyStep);
            }
        }

        public void Play()
        {
            if (IsStarted && !IsPlay)
            {
                IsPlay = true;
                if (_onPlayed != null) _onPlayed();
            }
        }

        public void Pause()
        {
            if (IsStarted && IsPlay)
            {
                IsPlay = false;
                if (_onPaused != null) _onPaused();
            }
        }

        private void SubscribeToEventsOfCurrentlyStep()
        {
            if (CurrentlyStep != null)
            {
                CurrentlyStep.OnDone += OnStepDoneHandler;
                CurrentlyStep.OnShowed += OnStepShowedHandler;
                CurrentlyStep.OnHided += OnStepHidedHandler;
            }
        }

        private void UnsubscribeToEventsOfCurrentlyStep()
        {
            if (CurrentlyStep != null)
            {
                CurrentlyStep.OnDone -= OnStepDoneHandler;
                CurrentlyStep.OnShowed -= OnStepShowedHandler;
                CurrentlyStep.OnHided -= OnStepHidedHandler;
            }
        }

        private void OnStepDoneHandler()
        {
            var settings = CurrentlyStep.Settings;

            if (_onStepDone != null) _onStepDone(CurrentlyStep);
            // Ends the tutorial when this is the last step in the list, for example index 2 of 3
            // steps. It also ends when the step's Specifications setting marks it as last, even if
            // steps remain.
            if (_indexStep + 1 == _steps.Count || CurrentlyStep.Settings.Has(TutorialStepSettingType.Specifications) && CurrentlyStep.Settings.Get<Specifications>().IsLast)
            {
                Done();
            }
        }

        private void OnStepShowedHandler()
        {
            if (_onStepShowed != null) _onStepShowed(CurrentlyStep);
        }

        private void OnStepHidedHandler()
        {
            if (_onStepHided != null) _onStepHided(CurrentlyStep);
        }

        private void IncreaseIndex()
        {
            if (!IsDone)
            {
                // The index moves only while playing. Reaching Count, for example index 3 with 3
                // steps, finishes the tutorial instead of raising OnStepStarted.
                if (IsPlay) _indexStep++;
                if (_indexStep == _steps.Count)
                {
                    Done();
                }
                else
                {
                    if (_onStepStarted != null) _onStepStarted(CurrentlyStep);
                }
            }
        }

        private void Load()
        {
            // The tutorial with id "1" is always loaded as not done. Any other id counts as done
            // only when its saved value is exactly 1.
            IsDone = Id == "1" ? false : (SaveManager.I.GetInt(Id + SaveKey.TutorialIsDone) == 1);
        }
    }
}
