/*
 * A server setup step: Start runs it, and Finished reports its end, with IsError and ErrorMessage
 * on failure.
 */
using System;

namespace com.VelteRel.BattleServer.LifeCircle
{
    public interface IBSLifecycleStep
    {
        string StepId { get; }

        IBSLifecycleStep PreviousStep { get; set; }

        bool IsError { get; }

        string ErrorMessage { get; }

        event EventHandler<BSStepFinishedEventArgs> Finished;

        void Start();
    }
}
