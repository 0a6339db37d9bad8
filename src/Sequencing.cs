/*
 * Runs a fixed list of steps one after another. Start begins the first step, and each step's
 * completion event moves the index on to the next. After the last step the sequence raises its own
 * completion event. Each started step is handed the one before it as PreviousStep. Update forwards
 * the frame value only to the current step. Stop keeps the next step from starting but leaves the
 * current one running.
 */
using System;

public class Sequencing
{
    private readonly SequencingStep[] _steps;

    private event Action _onCompleted;

    private SequencingStep _step;

    private int _stepIndex = 0;

    private bool _isStoped = false;

    public Sequencing(params SequencingStep[] steps)
    {
        if (steps == null)
        {
            throw new Exception("Sequencing steps is null");
        }

        this._steps = steps;
    }

    public void Start()
    {
        _isStoped = false;
        StartStep(0);
    }

    public void Stop()
    {
        _isStoped = true;
    }

    private void Complete()
    {
        if (this._onCompleted != null)
        {
            this._onCompleted();
        }
    }

    private void StartStep(int index)
    {
        this._stepIndex = index;

        if (_isStoped) return;

        if (this._stepIndex >= this._steps.Length)
        {
            Complete();
            return;
        }

        this._step = this._steps[this._stepIndex];

        if (index > 0)
        {
            this._step.PreviousStep = this._steps[index - 1];
        }

        this._step.OnCompleted += this.OnCompletedHandler;
        this._step.Start();
    }

    private void OnCompletedHandler(SequencingStep step)
    {
        // Unsubscribing here means a step that is started again when Start is called a second time
        // advances this sequence only once per completion.
        step.OnCompleted -= this.OnCompletedHandler;
        this.StartStep(this._stepIndex + 1);
    }

    public void Update(float value = 0)
    {
        if (this._step != null)
        {
            this._step.Update(value);
        }
    }

    public event Action OnCompleted
    {
        add
        {
            _onCompleted += value;
        }

        remove
        {
            _onCompleted -= value;
        }
    }
}
