/*
 * Walks a course through an ordered array of steps. Each Next call enters the current step's child
 * after a successful series, or otherwise the next top-level step. The entered step is reset, and
 * Skip steps are marked done and passed over at once. Listeners get OnChangedStep for each step
 * entered, or OnFinished when the array runs out.
 */
using System;
using System.Linq;

namespace com.VelteRel.Games.TribalFight.Courses
{
    public class CourseScreenplay
    {
        public readonly CourseScreenplayStep[] Steps;
        public CourseScreenplayStep CurrentlyStep { get; private set; }
        private Action<CourseScreenplayStep> _onChangedStep;
        public event Action<CourseScreenplayStep> OnChangedStep
        {
            add { _onChangedStep += value; }
            remove { _onChangedStep -= value; }
        }
        private Action _onFinished;
        public event Action OnFinished
        {
            add { _onFinished += value; }
            remove { _onFinished -= value; }
        }
        /// <summary>
        /// Starts at -1 so that the first Next enters Steps[0].
        /// </summary>
        private int _index = -1;
        
        public CourseScreenplay(params CourseScreenplayStep[] steps)
        {
            this.Steps = steps;
        }

        internal void Next()
        {                                    
            Next(this.CurrentlyStep != null && this.CurrentlyStep.IsDone);
        }

        internal void Next(bool successfulSeries)
        {                       
            // A failed series abandons the rest of the child chain and moves on to the next
            // top-level step.
            if(this.CurrentlyStep != null && successfulSeries && (this.CurrentlyStep.Child != null))                
                this.CurrentlyStep = this.CurrentlyStep.Child;
            else
            {
                _index++;
                // Past the end, CurrentlyStep keeps its last value, and no reset or change event
                // happens. Every further Next raises OnFinished again.
                if (_index > this.Steps.Length - 1)
                {
                    if (_onFinished != null)
                        this._onFinished();
                    return;
                }
                _index = (_index < 0) ? 0 : (_index > this.Steps.Length - 1 ? this.Steps.Length - 1 : _index);
                this.CurrentlyStep = this.Steps[_index];
            }                                            
            this.CurrentlyStep.Reset();
            if (this.CurrentlyStep.Type == CourseScreenplayStepType.Skip)
            {
                this.CurrentlyStep.Done();
                // The skipped step is now done, so this call enters its child if it has one, or
                // else the next top-level step.
                this.Next();
                return;
            }
            if (_onChangedStep != null)
                _onChangedStep(this.CurrentlyStep);
        }
    }
}
