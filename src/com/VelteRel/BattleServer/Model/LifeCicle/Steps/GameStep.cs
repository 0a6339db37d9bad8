/*
 * Base class for lifecycle steps. Subclasses implement Start and Update and call OnFinished or
 * FinishWithError to hand control back to whoever subscribed to Finished, normally the
 * GameLifecycle.
 */
using System;
using com.VelteRel.BattleServer.Model.Data;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    public abstract class GameStep : IGameStep
    {
        protected readonly IGameData GameData;
        public abstract string StepId { get; }
        
        protected GameStep(IGameData gameData)
        {
            GameData = gameData; 
        }

        public abstract void Start(SendEvent sendEvent);

        public IGameStep PreviousStep { get; set; }
        
        public bool IsError { get; protected set; }
        public string ErrorMessage { get; protected set; }

        protected void OnFinished()
        {
            if (finished != null)
                finished.Invoke(this, new GameStepFinishedEventArgs(this));
        }

        private EventHandler<GameStepFinishedEventArgs> finished;
        public event EventHandler<GameStepFinishedEventArgs> Finished
        {
            add { finished += value; }
            remove { finished -= value; }
        }

        /// <summary>
        /// The error state is set before the event is raised, so Finished handlers that read
        /// IsError and ErrorMessage see the failure.
        /// </summary>
        protected void FinishWithError(string msg)
        {
            IsError = true;
            ErrorMessage = msg;
            OnFinished();
        }

        public abstract void Update(float value = 0.0f);
    }
}
