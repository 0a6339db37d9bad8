/*
 * Runs the server's start-up steps one after another. Each step starts only after the previous one
 * reports success, and an error stops the chain. Finished is raised when the chain ends, by
 * success or by error, and IsError and ErrorMessage copy the failing step's state for listeners.
 */
using System;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using com.VelteRel.Debug;
using JetBrains.Annotations;
using Privanor;

namespace com.VelteRel.BattleServer.LifeCircle
{
    public class BSLifecycle
    {
        private readonly IBSLifecycleStep[] steps;
        private readonly Logger logger = LogManager.GetLogger("ServerLifecycle");

        public string ErrorMessage { get; private set; }
        
        public bool IsError { get; private set; }

        public BSLifecycle(IBSLifecycleStep[] steps)
        {
            if(steps == null)
                throw new Exception("Server life cycle steps is null");
            
            this.steps = steps;
        }

        public void Start()
        {
            StartStep(0);
        }

        public event EventHandler Finished;

        private void OnFinished()
        {
            var evt = Finished;
            if (evt != null)
                evt(this, EventArgs.Empty);
        }

        private void StartStep(int index)
        {
            // Past the last step the run is done, so an empty array raises Finished straight from
            // Start.
            if (index >= steps.Length)
            {
                logger.Info("All steps finished.");

                OnFinished();
                
                return;
            }

            var step = steps[index];
            
            if (index > 0)
                step.PreviousStep = steps[index - 1];
                

            // The handler is attached before step.Start() because a step may finish inside Start
            // itself, as the parse and log steps do; the next StartStep then runs nested within
            // that call. The lambda captures index, so each handler advances from its own step.
            step.Finished += (sender, e) =>
            {
                if (step.IsError)
                {
                    IsError = true;
                    ErrorMessage = step.ErrorMessage;
                    logger.Error("Step {0} finished with error {1}.", step.StepId, step.ErrorMessage);
                    
                    OnFinished();
                }
                else
                {
                    logger.Info("Step {0} finished successfully.", step.StepId);
                    StartStep(index + 1);
                }
            };

            logger.Info("Step {0} starting.", step.StepId);
            DebugManager.Log(string.Format("BSLifecycle: Step {0} starting.", step.StepId));
            
            step.Start();
        }
    }
}
