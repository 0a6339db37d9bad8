/*
 * Wraps a fighter with its courses and relays the events of the current course's screenplay. Next
 * unhooks the previous course, hooks a fresh copy of the next one and starts its screenplay, and
 * ScreenplayNext moves that screenplay on. Subscribers only ever hear from the current course,
 * because the internal handlers move with each Next.
 */
using System;
using com.VelteRel.Games.TribalFight.Courses;

namespace com.VelteRel.Games.TribalFight.Data.Fighter
{
    /// <summary>
    /// The fighter's courses, one per attack phase: Next starts the next course's screenplay, and
    /// its step changes and its end are passed on.
    /// </summary>
    public class FighterCourse : FighterWrapper
    {
        private readonly Course[] _courses;
        /// <summary>
        /// Starts at -1, so the first Next uses course 0.
        /// </summary>
        private int _index = -1;

        public Course CurrentlyCourse { get; private set; }

        private Action _onFinishedScreenplay;
        public event Action OnFinishedScreenplay
        {
            add { _onFinishedScreenplay += value; }
            remove { _onFinishedScreenplay -= value; }
        }

        private Action<CourseScreenplayStep> _onChangedScreenplayStep;
        public event Action<CourseScreenplayStep> OnChangedScreenplayStep
        {
            add { _onChangedScreenplayStep += value; }
            remove { _onChangedScreenplayStep -= value; }
        }

        public FighterCourse(Course[] courses, IFighter childHandler) : base(childHandler)
        {
            _courses = courses;
        }

        public int Count
        {
            get { return _courses.Length; }
        }

        /// <summary>
        /// After the last course the first comes again, as a fresh copy.
        /// </summary>
        public void Next()
        {
            // With no courses, CurrentlyCourse stays null and both ScreenplayNext calls are
            // ignored.
            if (_courses.Length == 0)
            {
                return;
            }
            // Unhooked so that a replaced course can no longer raise events through this fighter.
            if (CurrentlyCourse != null)
            {
                CurrentlyCourse.Screenplay.OnChangedStep -= OnChangedStepHandler;
                CurrentlyCourse.Screenplay.OnFinished -= OnFinishedHandler;
            }
            _index++;
            // The index grows without wrapping; the modulo picks the course. With 3 courses, the
            // fourth Next has _index 3, and 3 % 3 gives 0.
            CurrentlyCourse = _courses[_index % _courses.Length].GetCopy();
            CurrentlyCourse.Screenplay.OnChangedStep += OnChangedStepHandler;
            CurrentlyCourse.Screenplay.OnFinished += OnFinishedHandler;
            // Called after the handlers are hooked, so a step change raised while starting already
            // reaches subscribers.
            CurrentlyCourse.Screenplay.Next();
        }

        public void ScreenplayNext()
        {
            if (CurrentlyCourse != null)
            {
                CurrentlyCourse.Screenplay.Next();
            }
        }

        public void ScreenplayNext(bool successfulSeries)
        {
            if (CurrentlyCourse != null)
            {
                CurrentlyCourse.Screenplay.Next(successfulSeries);
            }
        }

        private void OnChangedStepHandler(CourseScreenplayStep step)
        {
            if (_onChangedScreenplayStep != null)
            {
                _onChangedScreenplayStep(step);
            }
        }

        private void OnFinishedHandler()
        {
            if (_onFinishedScreenplay != null)
            {
                _onFinishedScreenplay();
            }
        }
    }
}
