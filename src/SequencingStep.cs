/*
 * Base for sequence steps. A derived step does its work from Start and calls Complete when done.
 * Complete runs the CompleteTemplateMethod hook first, then raises OnCompleted with the step
 * itself so the owning Sequencing can advance.
 */
using System;

public abstract class SequencingStep
{
    private event Action<SequencingStep> _onCompleted;

    public abstract string StepId { get; }

    public SequencingStep PreviousStep { get; set; }

    public abstract void Start();

    public abstract void CompleteTemplateMethod();

    public abstract void Update(float value = 0);

    protected void Complete()
    {
        CompleteTemplateMethod();

        if (this._onCompleted != null)
        {
            this._onCompleted(this);
        }
    }

    public event Action<SequencingStep> OnCompleted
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
