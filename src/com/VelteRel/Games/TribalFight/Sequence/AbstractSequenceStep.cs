/*
 * A step in a sequence that tracks its own status and can be chained. Setting DependsOn subscribes
 * this step to the prerequisite's OnFinished event, so when the prerequisite calls Done or Fail,
 * this step calls Start. Start, Done and Fail each set Status first and then raise the matching
 * event.
 */
using System;

namespace com.VelteRel.Games.TribalFight.Sequence {
    public class AbstractSequenceStep {
        public SequenceStepStatus Status { get; private set; }

        private AbstractSequenceStep _dependsOn;
        public AbstractSequenceStep DependsOn {
            get {
                return _dependsOn;
            }
            // Unsubscribes from the old prerequisite before subscribing to the new one, and does
            // nothing when the value is unchanged. Repeated assignment therefore cannot add a
            // second subscription.
            internal set {
                if (_dependsOn != value) {
                    if (_dependsOn != null) {
                        _dependsOn.OnFinished -= OnFinishedHandler;
                    }
                    _dependsOn = value;
                    if (_dependsOn != null) {
                        _dependsOn.OnFinished += OnFinishedHandler;
                    }
                }
            }
        }

        public event Action OnFinished { add { _onFinished += value; } remove { _onFinished -= value; } }
        public event Action OnStarted { add { _onStarted += value; } remove { _onStarted -= value; } }

        private Action _onFinished;
        private Action _onStarted;

        public AbstractSequenceStep() {
        }

        public AbstractSequenceStep(AbstractSequenceStep dependsOn) {
            DependsOn = dependsOn;
        }

        public void Start() {
            Status = SequenceStepStatus.Performed;
            if (_onStarted != null) {
                _onStarted();
            }
        }

        public void Done() {
            Status = SequenceStepStatus.Done;
            if (_onFinished != null) {
                _onFinished();
            }
        }

        /// <summary>
        /// Fail raises the same OnFinished event as Done, so a dependent step starts even when its
        /// prerequisite failed.
        /// </summary>
        public void Fail() {
            Status = SequenceStepStatus.Failed;
            if (_onFinished != null) {
                _onFinished();
            }
        }

        private void OnFinishedHandler() {
            Start();
        }
    }
}
