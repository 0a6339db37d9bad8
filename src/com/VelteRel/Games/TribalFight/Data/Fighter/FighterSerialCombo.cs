using System;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Utils;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// Runs a series of combos while the fighter's course is on a combo step: each combo is picked
    /// at random and must be entered within the time-out. Count is the number of combos begun in
    /// the series.
    /// </summary>
    public class FighterSerialCombo : FighterWrapper
    {
        private readonly float _timeOutCombo;
        private readonly Random _random = new Random();
        private FighterCourse _course;
        private int _completed;

        public Combo[] Combos { get; private set; }
        public Combo CurrentlyCombo { get; private set; }
        public int Count { get; private set; }
        public bool SuccessfulSeries { get; private set; }
        public bool IsStarted { get; private set; }

        /// <summary>
        /// True between the end of a combo (done, missed, timed out or interrupted) and the next.
        /// </summary>
        public bool IsPaused { get; private set; }

        private Action<IFighter> _onStarted;
        public event Action<IFighter> OnStarted { add { _onStarted += value; } remove { _onStarted -= value; } }

        private Action<IFighter> _onStoped;
        public event Action<IFighter> OnStoped { add { _onStoped += value; } remove { _onStoped -= value; } }

        private Action<IFighter> _onPaused;
        public event Action<IFighter> OnPaused { add { _onPaused += value; } remove { _onPaused -= value; } }

        private Action<IFighter> _onChangedCombo;
        public event Action<IFighter> OnChangedCombo { add { _onChangedCombo += value; } remove { _onChangedCombo -= value; } }

        private Action<IFighter> _onComboCompleted;
        public event Action<IFighter> OnComboCompleted { add { _onComboCompleted += value; } remove { _onComboCompleted -= value; } }

        private Action _onMissed;
        public event Action OnMissed { add { _onMissed += value; } remove { _onMissed -= value; } }

        private Action _onFailedByTime;
        public event Action OnFailedByTime { add { _onFailedByTime += value; } remove { _onFailedByTime -= value; } }

        private Action _onInterrupted;
        public event Action OnInterrupted { add { _onInterrupted += value; } remove { _onInterrupted -= value; } }

        public FighterSerialCombo(float timeOutCombo, IFighter childHandler, params Combo[] combos) : base(childHandler)
        {
            _timeOutCombo = timeOutCombo;
            Combos = combos ?? new Combo[0];
        }

        /// <summary>
        /// The course is found on the first update, since Root is not yet set during construction.
        /// </summary>
        public override void Update(float value)
        {
            if (_course == null && Root.HasComponent<FighterCourse>())
            {
                _course = Root.GetComponent<FighterCourse>();
                _course.OnChangedScreenplayStep += OnChangedScreenplayStepHandler;
                _course.OnFinishedScreenplay += Stop;
            }
            base.Update(value);
        }

        private void OnChangedScreenplayStepHandler(CourseScreenplayStep step)
        {
            if (step.Type == CourseScreenplayStepType.Combo)
            {
                Start();
            }
            else
            {
                Stop();
            }
        }

        private void Start()
        {
            if (Combos.Length == 0)
            {
                return;
            }
            IsStarted = true;
            ResetCount();
            GotoNext();
            Fire(_onStarted);
        }

        private void Stop()
        {
            if (IsStarted)
            {
                IsStarted = false;
                TimerManager.Stop(TimerName);
                Fire(_onStoped);
            }
        }

        public void ResetCount()
        {
            Count = 0;
            _completed = 0;
        }

        /// <summary>
        /// The series succeeded when every combo begun in it was done.
        /// </summary>
        public void checksuccessfulSeries()
        {
            SuccessfulSeries = Count > 0 && _completed >= Count;
        }

        public void GotoNext()
        {
            if (IsStarted)
            {
                Count++;
                Begin(Combos[_random.Next(Combos.Length)].GetCopy());
            }
        }

        /// <summary>
        /// Begins the current combo again from its first part; it does not count as a new one.
        /// </summary>
        public void Repeat()
        {
            if (IsStarted && CurrentlyCombo != null)
            {
                Begin(CurrentlyCombo.GetCopy());
            }
        }

        private void Begin(Combo combo)
        {
            CurrentlyCombo = combo;
            IsPaused = false;
            TimerManager.Stop(TimerName);
            TimerManager.Run(TimerName, _timeOutCombo, FailByTime);
            Fire(_onChangedCombo);
        }

        /// <summary>
        /// Enters the next part of the current combo; finishing it completes the combo.
        /// </summary>
        public void Set(CommandType command)
        {
            CurrentlyCombo.Set(command);
            if (CurrentlyCombo.Status == ComboStatus.Done)
            {
                _completed++;
                End();
                Fire(_onComboCompleted);
            }
        }

        public void Missed()
        {
            End();
            if (_onMissed != null)
            {
                _onMissed();
            }
        }

        /// <summary>
        /// A hit taken while a combo is being entered breaks it off.
        /// </summary>
        public void Interrupt()
        {
            if (IsStarted && !IsPaused)
            {
                End();
                Fire(_onPaused);
                if (_onInterrupted != null)
                {
                    _onInterrupted();
                }
            }
        }

        private void FailByTime()
        {
            IsPaused = true;
            if (_onFailedByTime != null)
            {
                _onFailedByTime();
            }
        }

        private void End()
        {
            IsPaused = true;
            TimerManager.Stop(TimerName);
        }

        private string TimerName
        {
            get { return "FighterSerialCombo" + Data.CharacterType + ID + "_TimeOut"; }
        }

        private void Fire(Action<IFighter> handler)
        {
            if (handler != null)
            {
                handler(this);
            }
        }
    }
}
