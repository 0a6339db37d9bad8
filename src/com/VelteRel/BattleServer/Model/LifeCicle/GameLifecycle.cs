/*
 * Runs an ordered array of game steps one at a time. Each step is started with the send callback,
 * and the next one starts only after the current step raises Finished without an error. A step
 * that finishes with an error ends the chain and copies its message onto the lifecycle, which then
 * raises its own Finished. Running past the last step also raises Finished, so listeners must
 * check IsError to tell the two outcomes apart. Update is forwarded only to the current step.
 */
using System;
using JetBrains.Annotations;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Debug;
using Privanor;

namespace com.VelteRel.BattleServer.Model.LifeCicle
{
    /// <summary>
    /// Carries the step that finished; the constructor rejects null, so Step is never null.
    /// </summary>
    public class GameStepFinishedEventArgs : EventArgs
    {
        [NotNull] public readonly IGameStep Step;
        
        public GameStepFinishedEventArgs([NotNull] IGameStep step)
        {
            if(step == null)
                throw new ArgumentNullException("step");
            
            Step = step;
        }
    }

    public class GameLifecycle
    {
        private readonly IGameStep[] steps;
        /// <summary>
        /// One slot per step, recording whether that step already has the lifecycle's Finished
        /// handler attached.
        /// </summary>
        private readonly bool[] _subscribed;
        private IGameStep _step;
        private readonly SendEvent _sendEvent;
        private bool _isStoped;
        private readonly Logger logger = LogManager.GetLogger("GameLifecycle");
        public bool IsError{ get; private set; }
        public string ErrorMessage { get; private set; }

        public GameLifecycle( IGameStep[] steps, SendEvent sendEvent = null)
        {
            if (steps == null)
                throw new Exception("Game life cycle steps is null");
            
            this.steps = steps;
            _subscribed = new bool[steps.Length];
            _sendEvent = sendEvent;
        }

        /// <summary>
        /// Clears the stop flag and begins again from step 0, so the lifecycle can be restarted
        /// after Stop.
        /// </summary>
        public void Start()
        {
            _isStoped = false;
            StartStep(0);
        }

        /// <summary>
        /// Only makes later StartStep calls return early; the current step stays in _step and still
        /// receives Update.
        /// </summary>
        public void Stop()
        {
            _isStoped = true;
        }

        public event EventHandler Finished;
        
        private void OnFinished()
        {
            if (Finished != null)
                Finished.Invoke(this, EventArgs.Empty);
        }

        private void StartStep(int index)
        {
            if (_isStoped)
                return;
            
            // Also covers an empty array: Start with zero steps raises Finished at once.
            if (index >= steps.Length)
            {
                logger.Info("All steps finished.");
                OnFinished();
                return;
            }
            
            _step = steps[index];
            // The first step gets no PreviousStep assignment.
            if(index > 0)
                _step.PreviousStep = steps[index-1];
            // This handler is added only the first time the step is started and is kept, so
            // restarting the lifecycle reuses it for the same step instance.
            var subscribe = !_subscribed[index];
            _subscribed[index] = true;
            if (subscribe)
            _step.Finished += (sender, e) =>
            {
                if (_step.IsError)
                {
                    IsError = true;
                    ErrorMessage = _step.ErrorMessage;
                    logger.Error("Step {0} finished with error {1}.", _step.StepId, _step.ErrorMessage);
                    OnFinished();
                }
                else
                {
                    logger.Info("Step {0} finished successfully.", _step.StepId);
                    // A successful finish chains to the captured index plus one, e.g. step 1
                    // finishing starts step 2; if Stop was called first, StartStep returns without
                    // starting anything.
                    StartStep(index + 1);
                }
            };
            
            logger.Info("Step {0} starting.", _step.StepId);
            DebugManager.Log("GameLifecycle: Step " + _step.StepId + " starting.");

            // Start runs after the handler is attached, so a step that finishes inside its own
            // Start still advances the chain.
            _step.Start(_sendEvent);
        }

        public void Update(float value = 0.0f)
        {
            if (_step != null)
                _step.Update(value);
        }
    }
}
