/*
 * Event data naming the lifecycle step that finished. The constructor throws ArgumentNullException
 * on null, so Step is never null.
 */
using System;
using com.VelteRel.BattleServer.LifeCircle.Steps;
using JetBrains.Annotations;

namespace com.VelteRel.BattleServer.LifeCircle
{
    public class BSStepFinishedEventArgs : EventArgs
    {
        [NotNull]
        public readonly IBSLifecycleStep Step;

        public BSStepFinishedEventArgs(IBSLifecycleStep step)
        {
            if (step == null)
                throw new ArgumentNullException("step");
            
            Step = step;
        }
    }
}
