/*
 * A battle step: Start hands it the SendEvent callback, Update advances it, and Finished reports
 * its end, with IsError and ErrorMessage on failure.
 */
using System;

namespace com.VelteRel.BattleServer.Model.LifeCicle.Steps
{
    public interface IGameStep
    {
        string StepId { get; }

        IGameStep PreviousStep { get; set; }

        bool IsError { get; }

        string ErrorMessage { get; }

        event EventHandler<GameStepFinishedEventArgs> Finished;

        void Start(SendEvent sendEvent);

        void Update(float value = 0.0f);
    }
}
