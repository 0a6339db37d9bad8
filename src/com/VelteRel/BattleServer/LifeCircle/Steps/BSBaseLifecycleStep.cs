/*
 * Shared base for lifecycle steps. Subclasses override Start and end by calling OnFinished on
 * success or FinishWithError on failure; both raise Finished with this step as the argument.
 */
using System;
using com.VelteRel.BattleServer.LifeCircle;

namespace com.VelteRel.BattleServer.LifeCircle.Steps
{
    public abstract class BSBaseLifecycleStep : IBSLifecycleStep
    {
        private EventHandler<BSStepFinishedEventArgs> finished;

        public abstract string StepId { get; }
        public IBSLifecycleStep PreviousStep { get; set; }

        public bool IsError { get; protected set; }
        public string ErrorMessage { get; protected set; }

        public virtual void Start()
        {}

        protected void OnFinished()
        {
            // With no subscriber the finish is lost, so the lifecycle must subscribe before
            // calling Start.
            if (finished != null)
                finished(this, new BSStepFinishedEventArgs(this));
        }

        public event EventHandler<BSStepFinishedEventArgs> Finished
        {
            add { finished += value; }
            remove { finished -= value; }
        }

        /// <summary>
        /// The error fields are set before the event fires, so handlers that check IsError see
        /// them.
        /// </summary>
        protected void FinishWithError(string msg)
        {
            IsError = true;
            ErrorMessage = msg;

            OnFinished();
        }
    }
}
